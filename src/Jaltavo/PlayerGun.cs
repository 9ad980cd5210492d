/*
 * Base weapon sprite holding tuning fields that subclasses fill in their constructors, plus a
 * small firing state machine. fire spends one ammo and one shot of the current burst, and when the
 * burst count hits zero it loads the cooldown and blocks firing. updater scales by Time.deltaTime,
 * so it expects a per-frame call. Each call fades any bolt line drawn by BoltToPosition and counts
 * the cooldown down, and when the cooldown ends it restores canFire and the burst size. okToFire
 * reports canFire.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Jaltavo
{
    public class PlayerGun : FSprite
    {
        public float cooldown, cooldownOrig;
        public List<string> sounds;
        public bool noCollide;
        public bool generatesExplosion;
        /// <summary>
        /// fired marks a finished burst whose cooldown is running. canFire stays false from then
        /// until updater ends the cooldown.
        /// </summary>
        private bool fired, canFire;
        public bool makesHappy;
        public bool rollToPass;
        public bool usesHunger;
        public bool cantRemove;
        public float power;
        public bool requiresPunchAnimation;
        public bool requiresUseANimation;
        public bool usesBolt;
        public FDrawingSprite line;
        public bool bulletSmokes;
        public bool smokesOnFire;
        public string sound;
        public bool isTwoHanded;
        public bool isOneHanded;
        public float range;
        public string ammoString;
        public float currentAmmo, maxAmmo, misc;
        public bool dealsRandomDamage;
        public bool hasStatusCondition;
        public StatusCondition condition;
        public float speed = 12f;
        public string statusSprite = "status_needlePistol";
        public bool impedesEnemyMovement;
        public bool shields;
        public float knockBackAmount;
        public float yKNock;
        public bool isMelee;
        public string name;
        public string offSprite;
        public string onSprite;
        public string saveString;
        public bool recharges;
        public float rechargeRate;
        public float dischargeRate;
        /// <summary>
        /// Shots left in the current burst, and the burst size it resets to. With a size of 5, the
        /// cooldown starts only after the fifth fire call.
        /// </summary>
        public int amountToFire = 1;
        public int amountToFireOG = 1;
        public float accuracy;
        public bool usesBullets = true;
        public float hideCooldownOG;
        public float hideCooldown;

        /// <summary>
        /// Returns a spread offset drawn from -accuracy to accuracy; Unity's float Range includes
        /// both ends. Zero accuracy returns 0 without a random roll.
        /// </summary>
        public float getRandomAccuracy()
        {
            if (accuracy == 0)
            {
                return 0;
            }
            return UnityEngine.Random.Range(-accuracy, accuracy);
        }

        /// <summary>
        /// Replaces any previous bolt with a jagged line from start to v in container c. It uses
        /// four evenly spaced points, each moved by an integer from -4 to 3 on each axis, and then
        /// ends exactly at v. Example: from (0,0) to (40,0) the line passes near x 0, 10, 20 and
        /// 30.
        /// </summary>
        public void BoltToPosition(Vector2 v, Vector2 start, FContainer c)
        {
            if (line != null)
            {
                line.RemoveFromContainer();
                line.Clear();
                line = null;
            }
            float num = Vector2.Distance(v, start);
            int num2 = 4;
            line = new FDrawingSprite("16x16white");
            line.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
            line.SetLineThickness(1f);
            line.color = HexToColor(DBwhite());
            line.MoveTo(start.x, start.y);
            float dx = (v.x - start.x) / num2;
            float dy = (v.y - start.y) / num2;
            for (int i = 0; i < 4; i++)
            {
                float num3 = start.x + dx * i + UnityEngine.Random.Range(-4, 4);
                float num4 = start.y + dy * i + UnityEngine.Random.Range(-4, 4);
                line.LineTo(num3, num4);
            }
            line.LineTo(v.x, v.y);
            c.AddChild(line);
            line.sortZ = 8f;
        }

        public void updater(bool noCharge)
        {
            if (line != null)
            {
                // Alpha falls by 15 per second, so a bolt at alpha 1 is removed after about 1/15
                // s. noCharge does not stop this fade.
                line.alpha -= 15f * Time.deltaTime;
                if (line.alpha <= 0f)
                {
                    line.RemoveFromContainer();
                    line.Clear();
                    line = null;
                }
            }
            if (fired)
            {
                if (cooldown <= 0f)
                {
                    cooldown = 0f;
                    canFire = true;
                    fired = false;
                    amountToFire = amountToFireOG;
                }
                else if (!noCharge)
                {
                    // The cooldown drops by 0.1 × modspeed per second, so cooldownOrig 5 at
                    // modspeed 1 ends after 50 s. noCharge skips this countdown.
                    cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
                }
            }
            // canFire starts false, so a new gun is enabled here on its first updater call. Until
            // then, fire returns false.
            if (!fired && !canFire)
            {
                canFire = true;
                amountToFire = amountToFireOG;
            }
        }

        public void SetTheActualSprite(string str)
        {
            Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName(str), 1);
        }

        public bool okToFire()
        {
            return canFire;
        }

        public bool fire()
        {
            if (canFire && currentAmmo > 0f)
            {
                // With amountToFireOG 3, the third call reaches 0, loads the cooldown and blocks
                // further shots.
                amountToFire--;
                if (amountToFire <= 0)
                {
                    cooldown = cooldownOrig;
                    canFire = false;
                    fired = true;
                }
                string soundName = sound;
                // A sounds list replaces sound with a random entry. The index comes from Range(0,
                // Count), so the list needs at least one entry.
                if (sounds != null)
                {
                    int max = UnityEngine.Random.Range(0, sounds.Count);
                    soundName = sounds[max];
                }
                if (CrewmenManager.onPlanet && container != null)
                {
                    float num = 0f;
                    // A gun outside the camera gets a modifier of -0.15 per shot left in the
                    // burst, for example -0.3 with two left. The shot that empties a burst leaves
                    // 0, so it gets no reduction.
                    if (!PlanetManager.getLevel().isPositionWithinCamera(container.GetPosition()))
                    {
                        num = -0.15f * amountToFire;
                    }
                    CRSoundManager.playSoundEffectMOD(soundName, num);
                }
                else
                {
                    CRSoundManager.playSoundEffect(soundName);
                }
                currentAmmo -= 1f;
                if (smokesOnFire && container != null)
                {
                    SpecialFX.generateSmokePuff(GetPosition(), new Vector2(x, y + 3f), 0.75f, container, 0f, 0f, null);
                }
                return true;
            }
            return false;
        }
    }
}
