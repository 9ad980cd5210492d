/*
 * A shot in flight. setData aims it at a randomly offset goal, sets its angle and works out its
 * damage from the firing gun. update then moves it each frame along the start-to-goal direction.
 */
using UnityEngine;

public class TactBullet : CRobject
{
    public float speed;
    public ShipGun gun;
    public bool complete;
    public Vector2 goal = Vector2.zero;
    public Vector2 start = Vector2.zero;
    public bool hostile;
    public float damage;
    public int shipIndex;
    public TactBullet(string sprite) : base()
    {
        setSprite(sprite);
    }

    public void setData(Vector2 starter, Vector2 end, float speeddd, ShipGun g, bool isHostile, float accuracy, int indexer)
    {
        shipIndex = indexer;
        Ship sh = null;

        if (isHostile == true)
        {
            sh = EnemyShipManager.getEnemyByIndex(indexer);
        }
        else
        {
            sh = ShipManager.getShipByIndex(indexer);
        }

        // Spread shrinks as accuracy rises: accuracy 100 gives -10, which is clamped to 0.01, so
        // the offset is tiny.
        float acc = 90f - accuracy;
        if (acc < 0f)
        {
            acc = 0.01f;
        }

        float spread = Random.Range(0, acc);
        float offx = Random.Range(0, spread);
        // offx and offy split the spread between them, so |offx| + |offy| equals it; spread 8 with
        // offx 3 gives offy 5.
        float offy = spread - offx;

        // Integer Range(0, 10) returns 0 to 9, so each axis flips sign on 6 to 9, four times in
        // ten.
        if (Random.Range(0, 10) > 5)
        {
            offx *= -1f;
        }

        if (Random.Range(0, 10) > 5)
        {
            offy *= -1f;
        }

        start = starter;
        goal = new Vector2(end.x + offx, end.y + offy);
        speed = speeddd + 0.1f;
        x = starter.x;
        y = starter.y;
        gun = g;
        hostile = isHostile;
        rotation = getAngle(starter, goal);
        damage = gun.attackpower;

        if (gun.usesEnergyModifer == true && sh != null)
        {
            // Multiplier 5 with weaponEnergy 3 gives 15. A weaponEnergy of 0 would give 0, which
            // the next check raises to 1.
            damage = gun.energyMultiplyer * (float)sh.weaponEnergy;

            if (gun.energyMultiplyer > 0f)
            {
                if (damage == 0f)
                {
                    damage = 1f;
                }
            }
        }
    }
    public void cleanup()
    {
        RemoveAllChildren();
        RemoveFromContainer();
    }
    protected float getAngle(Vector2 origin, Vector2 target)
    {
        // -57.29578 is -180/π, which converts radians to degrees with the sign flipped.
        return Mathf.Atan2(target.y - origin.y, target.x - origin.x) * -57.29578f;
    }

    public void update()
    {
        // The direction is fixed from start to goal, and the bullet does not stop at the goal;
        // complete is not set here.
        float rad = Mathf.Atan2(goal.y - start.y, goal.x - start.x);
        float dx = Mathf.Cos(rad) * ((speed / 1f * 1f * SettingsManager.modspeed)) * Time.deltaTime;
        float dy = Mathf.Sin(rad) * ((speed / 1f * 1f * SettingsManager.modspeed)) * Time.deltaTime;
        x += dx;
        y += dy;
    }
}
