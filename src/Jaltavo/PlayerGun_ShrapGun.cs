/*
 * Sets up a two-handed shrapnel gun that fires bursts of three with a ±32 spread. Its 200 ammo
 * covers 66 full bursts plus two shots.
 */
namespace Jaltavo
{
    public class ShrapGun : PlayerGun
    {
        public ShrapGun()
        {
            Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("shrapgun"), 1);
            power = 1f;
            cooldownOrig = 8f;
            isTwoHanded = true;
            sound = "needlePistolShot";
            range = 100f;
            ammoString = "shrapnel2";
            currentAmmo = 200f;
            maxAmmo = 200f;
            name = "Shrapnel Gun";
            onSprite = "shrapOn";
            offSprite = "shrapOff";
            saveString = "gun_shrapgun";
            statusSprite = "status_shrapgun";
            accuracy = 32f;
            amountToFire = 3;
            // Copies the burst size so that updater restores three shots after each cooldown.
            amountToFireOG = amountToFire;
        }
    }
}
