/*
 * Represents one region on a star map: a wipe sprite sized to its image, an optional faint name
 * label, and per-level lists of enemy groups along with a playlist. GetEnemiesByLevel picks an
 * encounter list, raising low requests to the global map level once that level reaches 3.
 * updateTerritoryByVector hides the label and the region when they fall outside a map view centred
 * at v, and trims the sprite's wipe amounts where the region crosses the view's edges. hide and
 * display fade the region out and back in.
 */
using System.Collections.Generic;
using UnityEngine;

public class Territory : FContainer {
    private FWipeSprite sprite;
    private FLabel label;
    public string race = "";
    public float height;
    public float width;
    public bool isHuman;
    public bool isAnoa;
    public bool isKursha;
    public bool isKaidun;
    public bool isSuna;
    public bool isBashien;
    //Boolean to check if it's minimized or not.
    public bool minimized = true;
    public int encounterChance = 30;
    public int mapLevel;
    //Used to store possible combat encouters
    public List<List<string>> availableEnemies;
    public List<List<string>> levelOneEnemies;
    public List<List<string>> levelTwoEnemies;
    public List<List<string>> levelThreeEnemies;
    public List<List<string>> levelFourEnemies;
    public List<List<string>> levelFiveEnemies;
    public List<List<string>> levelSixEnemies;
    public List<List<string>> levelSevenEnemies;
    public List<string> playlist;
    public Territory()
      : base() {
        availableEnemies = new List<List<string>>();
        playlist = new List<string>();
    }

    public void setSprite(string str) {
        sprite = new FWipeSprite(str);
        width = sprite.width;
        height = sprite.height;
        this.AddChild(sprite);
    }

    /// <summary>
    /// The level lists stay null until this runs, so it must come before any result of
    /// GetEnemiesByLevel is used.
    /// </summary>
    public void InitilizeLIsts() {
        levelOneEnemies = new List<List<string>>();
        levelTwoEnemies = new List<List<string>>();
        levelThreeEnemies = new List<List<string>>();
        levelFourEnemies = new List<List<string>>();
        levelFiveEnemies = new List<List<string>>();
        levelSevenEnemies = new List<List<string>>();
        levelSixEnemies = new List<List<string>>();
    }

    //Returns the list of enemies based on the maps level. If encounters are locked in, you can go higher than these to the lock value.
    public List<List<string>> GetEnemiesByLevel(int i) {
        // Example: a request for level 2 with map level 4 returns levelFourEnemies, but with map
        // level 2 it stays at level 2. Levels of 1 or below give level one, and anything above 7
        // falls back to level five.
        if (i < StatsAndModiferManager.getMapLevel() && StatsAndModiferManager.getMapLevel() >= 3) {
            i = StatsAndModiferManager.getMapLevel();
        }
        if (i <= 1) {
            return levelOneEnemies;
        }
        if (i == 2) {
            return levelTwoEnemies;
        }
        if (i == 3) {
            return levelThreeEnemies;
        }
        if (i == 4) {
            return levelFourEnemies;
        }
        if (i == 5) {
            return levelFiveEnemies;
        }
        if (i == 6) {
            return levelSixEnemies;
        }
        if (i == 7) {
            return levelSevenEnemies;
        }
        return levelFiveEnemies;
    }


    public void SetLabel(string str) {
        if (label == null) {
            label = new FLabel("emulogic", "");
            AddChild(label);
            // The label is created only once, at alpha 0.2; later calls change only its text.
            label.alpha = 0.2f;
        }

        label.text = str;
    }
    public float radius() {
        return width/2;
    }
    public bool isVectorWithinDistance(Vector2 v) {
        // Uses half the sprite width as the radius, inclusive at the edge.
        if (Vector2.Distance(new Vector2(x, y), v) <= width / 2) {
            return true;
        }
        return false;

    }

    public void hide() {
        alpha = 0.0f;
        // Setting minimized again lets display fade the region back in from 0.
        minimized = true;
    }

    public void updateTerritoryByVector(Vector2 v,CRobject map) {

        // Requires setSprite and SetLabel to have run, since sprite and label are used without
        // checks.
        Vector2 pos = this.GetPosition();
        float distance = Vector2.Distance(v, pos);

        // relative to the map, where does it exist?
        Vector2 relativePos = map.container.OtherToLocal (container, GetPosition ());
        float dist = Vector2.Distance(v,pos);
        // The label shows only when the region's centre, in the map container's space, lies inside
        // the map shrunk by 2.5 per label character on each side. For a 200-wide map and a
        // 6-character label, x must lie between -85 and 85.
        if (relativePos.x < map.width / 2 - label.text.Length * 2.5f &&
            relativePos.x > -(map.width / 2) + label.text.Length * 2.5f &&
            relativePos.y < map.height / 2 - label.text.Length * 2.5f &&
                relativePos.y > -(map.height / 2) + label.text.Length * 2.5f) {
            label.isVisible = true;
        } else {
            label.isVisible = false;
        }
        // if this is too far away, we don't have to visualize it.
        if (dist > width / 2 + map.width / 2) {
            this.isVisible = false;
        } else {
            this.isVisible = true;
        }
        // first, get our four parameters
        float mapL = map.width / 2;
        float mapW = width / 2;
        float mapB = map.height / 2;
        float mapT = height / 2;
        // now, reset our wipes so our map is fully showing
        sprite.wipeLeftAmount = 1f;
        sprite.wipeRightAmount = 1f;
        sprite.wipeBottomAmount = 1f;
        sprite.wipeTopAmount = 1f;
        // left bound
        if (x <= v.x-map.width/2+width/2) {
            // The overhang plus 1 is taken as a share of the width. With width 100 and a gap of
            // 19, leftD is 20 and perc is 20, so wipeRightAmount becomes 0.8. At 100% or more,
            // wipeTopAmount is set to 0 instead.
            float leftD =Mathf.Abs((v.x-map.width/2+width/2)-x)+1;
            float perc = leftD / (width/100);
            float subtractAmt = (100*.01f)-perc*.01f;
            sprite.wipeLeftAmount = 1;
            if (subtractAmt > 0) {
                sprite.wipeRightAmount = (subtractAmt);

            } else {
                sprite.wipeTopAmount = 0;
            }

        }
        // R
        else if(x > v.x + map.width / 2 - width / 2) {
            float rightD = Mathf.Abs((v.x+map.width/2-width/2)-x)+1;
            float perc = rightD / (width/100);
            float subtractAmt = (100*.01f)-perc*.01f;
            if (subtractAmt > 0) {
                sprite.wipeLeftAmount = (subtractAmt);

            } else {
                sprite.wipeTopAmount = 0;
            }
            }
        // T
        if (y <= v.y - map.height / 2 + height / 2) {
            float YLe = Mathf.Abs((v.y-map.height/2+height/2)-y)+1;
            float prec = YLe / (height/100);
            float sat2 = 1-prec*0.01f;
            if (sat2 > 0)
                sprite.wipeTopAmount = sat2;
            else{
                sprite.wipeTopAmount = 0;
            }
            }
        // B
        float ourbounds = v.y+map.height/2;
        // Unlike the other edges, sat2 is applied only when it lies strictly between 0 and 1;
        // otherwise the bottom wipe goes to 0. With height 100 and y exactly 50 below the bound,
        // YLe is 1 and sat2 is 0.99.
        if (y + height/2 >= ourbounds) {
            float YLe = Mathf.Abs((v.y+map.height/2-height/2)-y)+1;
            float prec = YLe / (height/100);
            float sat2 = 1-prec*0.01f;
            if (sat2 > 0 && sat2 < 1)
                sprite.wipeBottomAmount = sat2;
            else{
                sprite.wipeBottomAmount = 0;
            }
            }

    }
    public void display() {
        if (this.minimized) {
            // While minimized, alpha rises by 0.02 scaled by modspeed and frame time. Reaching 1
            // clears minimized, so later calls leave alpha unchanged.
            this.alpha += .020f*SettingsManager.modspeed*Time.deltaTime;
            if (this.alpha >= 1) {
                this.minimized = false;
            }
        }
    }
}
