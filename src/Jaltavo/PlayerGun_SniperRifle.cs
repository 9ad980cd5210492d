/*
 * Sets up a two-handed rifle with power 5, a 24 cooldown and 15 rounds. Its range copies half the
 * screen width once at construction, so later screen changes don't affect it.
 */
namespace Jaltavo
{
    public class SniperRifle : PlayerGun
    {
        public SniperRifle()
        {
            Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("sniper"), 1);
            range = Futile.screen.halfWidth;
            sound = "shotgunsound";
            power = 5f;
            cooldownOrig = 24f;
            isTwoHanded = true;
            ammoString = "snpbullet";
            currentAmmo = 15f;
            maxAmmo = 15f;
            name = "Sniper Rifle";
            statusSprite = "status_sniper";
            onSprite = "sniperON";
            offSprite = "sniperOFF";
            saveString = "gun_sniper";
            accuracy = 5f;
        }
    }
}
