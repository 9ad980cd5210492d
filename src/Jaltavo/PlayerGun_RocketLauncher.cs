/*
 * Sets up a two-handed launcher with eight rockets at speed 4, power 5 and range 250. Firing and
 * projectiles both smoke, shots explode, knockback is 8 with yKNock 1, and getRandomAccuracy gives
 * a ±4 spread.
 */
namespace Jaltavo
{
    public class RocketLauncher : PlayerGun
    {
        public RocketLauncher()
        {
            Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("rocketlauncher"), 1);
            power = 5f;
            cooldownOrig = 13f;
            isTwoHanded = true;
            sound = "explode";
            range = 250f;
            smokesOnFire = true;
            bulletSmokes = true;
            ammoString = "rockett";
            currentAmmo = 8f;
            maxAmmo = 8f;
            speed = 4f;
            name = "Rocket Launcher";
            generatesExplosion = true;
            saveString = "gun_rocketlauncher";
            accuracy = 4;
            statusSprite = "status_rocklauncher";
            offSprite = "missileOFF";
            onSprite = "missileON";
            knockBackAmount = 8f;
            yKNock = 1f;
        }
    }
}
