/*
 * Sets up the bare-hands weapon: invisible, one-handed, needing the punch animation, with power
 * 0.1 and range 24. Its 1E+15 ammo never drops because a float minus 1 at that size is unchanged.
 * Its saveString is empty.
 */
namespace Jaltavo
{
    public class Unarmed : PlayerGun
    {
        public Unarmed()
        {
            Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("blankgun"), 1);
            isVisible = false;
            power = 0.1f;
            speed = 1.5f;
            cooldown = 5f;
            cooldownOrig = 5f;
            requiresPunchAnimation = true;
            isOneHanded = true;
            usesBullets = true;
            isTwoHanded = false;
            sound = "googun";
            sounds = new System.Collections.Generic.List<string>();
            // Adds weapon_melee_1 through weapon_melee_4 for fire to choose from.
            for (int i = 0; i < 4; i++)
            {
                sounds.Add("weapon_melee_" + (i + 1));
            }
            range = 24f;
            ammoString = "bite";
            currentAmmo = 1E+15f;
            maxAmmo = 1E+15f;
            name = "unarmed";
            onSprite = "";
            offSprite = "";
            saveString = "";
            accuracy = 0f;
        }
    }
}
