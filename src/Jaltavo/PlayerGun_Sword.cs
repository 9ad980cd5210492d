/*
 * Sets up an invisible one-handed melee weapon with power 0.5, range 24 and a 5 cooldown, flagged
 * as recharging. Like the spear, its 1E+15 ammo never drops, and it uses the same spearON and
 * spearOFF status sprites.
 */
namespace Jaltavo
{
    public class Sword : PlayerGun
    {
        public Sword()
        {
            Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("sword"), 1);
            isVisible = false;
            power = 0.5f;
            speed = 2f;
            cooldownOrig = 5f;
            isOneHanded = true;
            usesBullets = true;
            sound = "googun";
            statusSprite = "status_sword";
            range = 24f;
            ammoString = "bite";
            currentAmmo = 1E+15f;
            maxAmmo = 1E+15f;
            recharges = true;
            name = "Sword";
            onSprite = "";
            offSprite = "";
            saveString = "gun_sword";
            isMelee = true;
            accuracy = 0;
            hideCooldownOG = 2f;
            offSprite = "spearOFF";
            onSprite = "spearON";
        }
    }
}
