/*
 * Sets up a one-handed explosive weapon with six charges at speed 5, power 4 and range 100.
 * Projectiles smoke and explode, the spread is ±4, and the cooldown between shots is 13.
 */
namespace Jaltavo
{
    public class Tnt : PlayerGun
    {
        public Tnt()
        {
            Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("tnt"), 1);
            power = 4f;
            cooldownOrig = 13f;
            isOneHanded = true;
            sound = "explode";
            range = 100f;
            bulletSmokes = true;
            ammoString = "bullettnt";
            currentAmmo = 6f;
            maxAmmo = 6f;
            speed = 5f;
            name = "TnT";
            generatesExplosion = true;
            saveString = "gun_tnt";
            accuracy = 4;
            statusSprite = "status_tnt";
            offSprite = "tntOFF";
            onSprite = "tntON";
        }
    }
}
