/*
 * Moves a map sprite along a queue of waypoints and picks its facing and frame from where the
 * current goal lies. SetSpritesTotal must run first, since Animate reads the frames it loads;
 * goTowardsGoal then steps toward goals[0] each frame and drops that goal once reached, so goals
 * must not be empty while it is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapShip : CRobject {
    public string id = "";
    public float speed;
    public List<Vector2> goals;
    private FAtlasElement[] frames;
    public MapShip() {
        goals = new List<Vector2>();
    }
    public void SetSpritesTotal(string str) {
        frames = new FAtlasElement[3];
        frames[0] = Futile.atlasManager.GetElementWithName(str + "_up");
        frames[1] = Futile.atlasManager.GetElementWithName(str + "_center");
        frames[2] = Futile.atlasManager.GetElementWithName(str + "_down");
        if (!hasImage) {
            setSprite(str + "_center");
        }
    }
    public void Animate() {
        Vector2 goal = goals[0];
        // Flip only once the goal is more than half the width away sideways, so a goal nearly
        // straight above or below keeps the current facing.
        if (goal.x > x + width / 2f && scaleX != 1) {
            scaleX = 1;
        } else if (goal.x < x - width / 2f && scaleX != -1) {
            scaleX = -1;
        }
        if (goal.y > y + 8) {
            if (getElement() != frames[0]) {
                setElement(frames[0]);
            }
        } else if (goal.y < y - 8) {
            if (getElement() != frames[2]) {
                setElement(frames[2]);
            }
        } else if (getElement() != frames[1]) {
            setElement(frames[1]);
        }
    }
    public void goTowardsGoal() {
        if (!UI_Combat.Active() && speed > 0) {
            Vector2 goal = goals[0];
            Animate();
            float originX = x;
            float originY = y;
            float goalX = goal.x;
            float goalY = goal.y;
            float dist = Mathf.Sqrt((goalX - originX) * (goalX - originX) + (goalY - originY) * (goalY - originY));
            // Unit direction times step length: from (0,0) to goal (3,4), dist is 5, so x gains
            // 0.6 and y gains 0.8 of modspeed*speed*deltaTime.
            float speedX = SettingsManager.modspeed * speed * Time.deltaTime * (goalX - originX) / dist;
            float speedY = SettingsManager.modspeed * speed * Time.deltaTime * (goalY - originY) / dist;
            x += speedX;
            y += speedY;
            // Uses the distance from before this step, then snaps exactly onto the goal.
            if (dist < 0.25f) {
                SetPosition(goal);
                goals.RemoveAt(0);
            }
        }
    }
}
