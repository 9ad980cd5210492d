/*
 * Sets up an invisible two-handed melee weapon with power 1, range 28, speed 2.5 and a 9 cooldown.
 * Its ammo is 1E+15, and at that size a float minus 1 stays unchanged, so fire never runs it down.
 */
namespace Jaltavo
{
    public class Spear : PlayerGun
    {
        public Spear()
        {
            Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("spear"), 1);
            isVisible = false;
            power = 1f;
            speed = 2.5f;
            cooldownOrig = 9f;
            isTwoHanded = true;
            usesBullets = true;
            sound = "googun";
            statusSprite = "status_spear";
            range = 28f;
            ammoString = "bite";
            currentAmmo = 1E+15f;
            maxAmmo = 1E+15f;
            name = "Spear";
            onSprite = "";
            offSprite = "";
            saveString = "gun_spear";
            isMelee = true;
            accuracy = 0;
            hideCooldownOG = 2f;
            offSprite = "spearOFF";
            onSprite = "spearON";
        }
    }
}
