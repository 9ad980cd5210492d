/*
 * Sets up a two-handed electric prod with zero power, range 32 and ten recharging shots. Each shot
 * plays a random laser sound, and the gun carries a slowing status condition in condition.
 */
namespace Jaltavo
{
    public class Prod : PlayerGun
    {
        public Prod()
        {
            Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName("prod"), 1);
            power = 0f;
            cooldownOrig = 5f;
            isTwoHanded = true;
            isOneHanded = false;
            sound = "needlePistolShot";
            sounds = new System.Collections.Generic.List<string>();
            // Builds the names weapon_laser_01 through weapon_laser_05 for fire to pick from at
            // random.
            for (int i = 0; i < 5; i++)
            {
                sounds.Add("weapon_laser_0" + (i + 1));
            }
            range = 32f;
            ammoString = "smalllas";
            currentAmmo = 10f;
            maxAmmo = 10f;
            name = "Electric Prod";
            onSprite = "";
            offSprite = "";
            saveString = "gun_prod";
            accuracy = 0f;
            statusSprite = "status_prod";
            offSprite = "prodOFF";
            onSprite = "prodON";
            recharges = true;
            rechargeRate = 0.01f;
            usesBolt = true;
            hasStatusCondition = true;
            // All three cooldown fields of the condition start at 3. The name gets a random suffix
            // from 0 to 3, so two prods can carry differently named conditions.
            StatusCondition statusCondition = new StatusCondition();
            statusCondition.conditionCooldown = 3f;
            statusCondition.conditionCooldownOG = 3f;
            statusCondition.cooldown = 3f;
            statusCondition.slowsAttack = true;
            statusCondition.amount = 0.1f;
            statusCondition.name = "slw" + UnityEngine.Random.Range(0, 4);
            statusCondition.halfSpeed = true;
            statusCondition.iconString = "noattackicon";
            condition = statusCondition;
        }
    }
}
