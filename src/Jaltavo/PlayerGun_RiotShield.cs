/*
 * Sets up a two-handed shield that fires no bullets. Its 150 ammo acts as a pool with recharge
 * rate 0.02 and discharge rate 1. Flags mark it as shielding and as impeding enemy movement.
 */
namespace Jaltavo
{
    public class RiotShield : PlayerGun
    {
        public RiotShield()
        {
            Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("riotshield"), 1);
            range = width / 2;
            sound = "";
            power = 0f;
            cooldownOrig = 0.1f;
            isTwoHanded = true;
            usesBullets = false;
            impedesEnemyMovement = true;
            ammoString = "";
            currentAmmo = 150f;
            maxAmmo = 150f;
            name = "Riot Shield";
            statusSprite = "status_riotshield";
            offSprite = "riotOFF";
            onSprite = "riotON";
            shields = true;
            saveString = "gun_riotshield";
            range = 24;
            recharges = true;
            rechargeRate = 0.02f;
            dischargeRate = 1f;
        }
    }
}
