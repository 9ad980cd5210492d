/*
 * Sets up a two-handed shotgun that fires in bursts of five. The 12 cooldown starts only after the
 * fifth fire call, and each shot spends one of 25 ammo, so a full load covers five bursts.
 */
using System.Collections.Generic;

namespace Jaltavo
{
    public class Shotgun : PlayerGun
    {
        public Shotgun()
        {
            Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("shotgun"), 1);
            range = 72f;
            sound = "shotgunsound";
            sounds = new System.Collections.Generic.List<string>();
            // Adds gun02_1 through gun02_3 as the random shot sounds.
            for (int i = 0; i < 3; i++)
            {
                sounds.Add("gun02_" + (i + 1));
            }
            power = 0.5f;
            cooldownOrig = 12f;
            isTwoHanded = true;
            ammoString = "smallspraybullet";
            currentAmmo = 25f;
            maxAmmo = 25f;
            amountToFireOG = 5;
            amountToFire = 5;
            name = "Shotgun";
            statusSprite = "status_shotgun";
            onSprite = "shotgunOn";
            offSprite = "shotgunOff";
            saveString = "gun_shotgun";
            accuracy = 24;
        }
    }
}
