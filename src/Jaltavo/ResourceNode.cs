/*
 * A harvestable map object that builds its look from random sprite variants. From its type string
 * it sets a name, description, fill rate, harvest sound and the resourceType behind its item key.
 * Harvesting runs through updateMeter, where each call adds progress toward 100, plays a sound and
 * shows the meter. At 100 the meter hides and pleaseTakeItem is raised, and the caller can then
 * get the item from getInventoryItem. hideMeter hides the bar without touching progress.
 */
using System;
using UnityEngine;

namespace Jaltavo
{
    /// <summary>
    /// Resource node. These resource nodes are what the crewmen harvest. They have
    /// a selector indicating they can be selected.
    /// Each resourcenode produces one type of resource (ore, plant, data, etc),
    /// handed out as an inventory item once its meter is full.
    /// </summary>
    public class ResourceNode : CRinteractable
    {
        /// <summary>
        /// Progress bar drawn 32 above the node. It is created hidden and shown by updateMeter.
        /// </summary>
        private UI_Meter takeMeter;
        protected string resourceType;
        /// <summary>
        /// Harvest progress. updateMeter keeps it at 0 or above and treats 100 as full.
        /// </summary>
        private float current;
        public Vector2 oPos = new Vector2(0f, 0f);
        /// <summary>
        /// Progress gained per second before modspeed and the extra bonus. At modspeed 1, the
        /// default 0.4 takes 250 s to fill, while 500 fills in 0.2 s.
        /// </summary>
        public float updateAmount = 0.4f;
        public string name;
        public bool pleaseTakeItem;
        public int DistanceValue;
        public bool isObjective;
        public bool usesRandomSound;
        private float volume = 1f;
        public bool collided;
        public int unreachable = 4;

        /// <summary>
        /// baseImage picks the art and type picks the behaviour, and the two are set separately.
        /// For example, a fruit base draws the vine base sprite.
        /// </summary>
        public ResourceNode(string baseImage, string type)
        {
            soundString = "";
            isAttention = true;
            isHarvestable = true;
            // Range(0, 4) yields 0 to 3, so num ends in 1 to 4. A roll of 2 selects
            // "resource_base_" + baseImage + "3".
            int num = UnityEngine.Random.Range(0, 4);
            num++;
            if (num > 4)
            {
                num = 4;
            }
            if (baseImage != "fruit")
            {
                setSprite("resource_base_" + baseImage + num);
            }
            else
            {
                setSprite("resource_base_vine" + num);
            }
            resourceType = type;
            // A second, independent roll picks the overlay variant, so the base and overlay
            // variants can differ.
            num = UnityEngine.Random.Range(0, 4);
            num++;
            if (num > 4)
            {
                num = 4;
            }
            FSprite fSprite = null;
            // gas and warrelics bases get no overlay, which leaves fSprite null. The snow branch
            // checks for null before moving it.
            if (baseImage != "gas" && baseImage != "warrelics")
            {
                fSprite = new FSprite("resource_mod_" + baseImage + num);
                AddChild(fSprite);
            }
            setupOutline();
            setOutlineColor(Color.blue);
            // Builds the id from the type plus three random numbers; see setID.
            setID(type);
            takeMeter = new UI_Meter(32f, 8f, 4, HexToColor(DBblue()), true);
            takeMeter.y = 32f;
            AddChild(takeMeter);
            takeMeter.isVisible = false;
            // Each branch sets the display name, description, resourceType, sound prefix and
            // possibly the fill rate. A type with no branch keeps a null name, an empty sound and
            // the 0.4 rate.
            if (type == "ore")
            {
                name = "precious ore";
                detailString = "This rock might contain valuable ore";
                resourceType = "ore";
                soundString  = "harvest_ore_";
                usesRandomSound = true;
            }
            else if (type == "plant")
            {
                name = "Rare plants";
                detailString = "This plant might contain rare herbs";
                updateAmount = 0.6f;
                resourceType = "plant";
                soundString = "harvest_plant_";
                usesRandomSound = true;
            }
            else if (type == "vine" || type == "bluevine")
            {
                name = "Valuable roots";
                detailString = "These vines look like they can be taken";
                // 500 per second fills the meter in 0.2 s at modspeed 1, which is near-instant
                // pickup.
                updateAmount = 500f;
                resourceType = "vine";
                soundString = "harvest_plant_";
                usesRandomSound = true;
            }
            else if (type == "scrap")
            {
                name = "Scrap Parts";
                detailString = "This pile might contain valuable scrap";
                updateAmount = 0.6f;
                soundString = "harvest_scrap_";
                usesRandomSound = true;
                resourceType = "scrap";
            }
            else if (type == "data")
            {
                name = "data";
                detailString = "There might be valuable data here";
                updateAmount = 0.5f;
                resourceType = "data";
                soundString = "harvest_data_";
                usesRandomSound = true;
            }
            else if (type == "guano" || type == "singingbeetles")
            {
                name = "DNA";
                detailString = "There might be intersting animal data here";
                updateAmount = 0.6f;
                if (type == "guano")
                {
                    setAbsoluteBaseSpritePositionIncontainter(0f, -3f);
                    fSprite.y = -3f;
                }
                if (type == "singingbeetles")
                {
                    updateAmount = 500f;
                }
                resourceType = "dna";
                soundString = "harvest_goo_";
                usesRandomSound = true;
            }
            else if (type == "artifact")
            {
                resourceType = "artifact";
                name = "Artifacts";
                detailString = "This oddity might have some value";
                updateAmount = 0.3f;
                soundString = "mine";
            }
            else if (type == "ooze")
            {
                name = "The Ooze";
                detailString = "This pile of ooze needs to be cleaned up.";
                updateAmount = 500f;
                resourceType = "ooze";
                soundString = "harvest_goo_";
                usesRandomSound = true;
            }
            else if (type == "snow")
            {
                name = "Snow";
                detailString = "A pile of snow. Could be picked up and stored";
                updateAmount = 500f;
                soundString = "harvest_snow_";
                usesRandomSound = true;
                resourceType = "snow";
                setAbsoluteBaseSpritePositionIncontainter(0f, -3f);
                if (fSprite != null)
                {
                    fSprite.y = -3f;
                }
            }
            else if (type == "fruit")
            {
                name = "Fruit";
                detailString = "These seem edible, and ready to be picked!";
                updateAmount = 500f;
                soundString = "harvest_plant_";
                usesRandomSound = true;
                resourceType = "fruit";
            }
            else if (type == "dynium")
            {
                name = "Raw Dynium";
                detailString = "There appears to be raw dynium between these rocks";
                resourceType = "dynium";
                soundString = "harvest_ore_";
                usesRandomSound = true;
            }
            else if (type == "pwater")
            {
                name = "water";
                detailString = "There seems to be purified water here";
                updateAmount = 0.8f;
                resourceType = "pwater";
                soundString = "harvest_water_";
                usesRandomSound = true;
            }
            else if (type == "firestone")
            {
                name = "Fire Stone";
                detailString = "There is a strange firey stone here.";
                resourceType = "firestone";
                soundString = "harvest_ore_";
                usesRandomSound = true;
            }
            else if (type == "gas")
            {
                name = "Gas";
                detailString = "These gas deposits could be very valuable.";
                resourceType = "gas";
                updateAmount = 0.8f;
                soundString = "mine";
            }
            else if (type == "warrelics")
            {
                name = "War Relic";
                detailString = "There might be valuable relics here.";
                resourceType = "warrelics";
                updateAmount = 0.6f;
                soundString = "harvest_scrap_";
                usesRandomSound = true;
            }
            addSelector();
            giveSelectorText("click");
        }

        public void adjustVolume(float vol)
        {
            volume = vol;
        }

        private string getRandomScrap()
        {
            int num = UnityEngine.Random.Range(0, 2);
            if (num == 0)
            {
                return "gear";
            }
            if (num == 1)
            {
                return "pipes";
            }
            if (num == 2)
            {
                return "screen";
            }
            return "gear";
        }

        private string getRandomGem()
        {
            int num = UnityEngine.Random.Range(0, 4);
            if (num == 0)
            {
                return "gold";
            }
            if (num == 1)
            {
                return "silver";
            }
            if (num == 2)
            {
                return "emerald";
            }
            if (num == 3)
            {
                return "ruby";
            }
            return "sapphire";
        }

        public void getAlert()
        {
        }

        /// <summary>
        /// Adds (updateAmount + extra) × modspeed × deltaTime to current. A negative extra larger
        /// than updateAmount drains progress, floored at 0. Example: the plant rate 0.6 plus extra
        /// 0.4 at modspeed 1 gains 1 per second and fills after 100 s.
        /// </summary>
        public void updateMeter(float extra)
        {
            string str = soundString;
            // Range(0, 5) plus one gives 1 to 5, so the name becomes, for example, harvest_ore_03.
            if (usesRandomSound)
            {
                int num = UnityEngine.Random.Range(0, 5);
                num++;
                if (num > 5)
                {
                    num = 5;
                }
                str = str + "0" + num;
            }
            current += (updateAmount + extra) * SettingsManager.modspeed * Time.deltaTime;
            if (current < 0f)
            {
                current = 0f;
            }
            // The meter is scaled against a maximum of 100, which matches the full threshold
            // below.
            takeMeter.Update(current, 100f);
            takeMeter.PlaySound(str);
            if (!takeMeter.isVisible)
            {
                takeMeter.isVisible = true;
            }
            // current is not reset here. Further calls stay full, re-show the meter and hide it
            // again in the same call.
            if (current >= 100f)
            {
                takeMeter.isVisible = false;
                pleaseTakeItem = true;
            }
        }

        /// <summary>
        /// Hides the bar but keeps current, so a later updateMeter resumes from where progress
        /// stopped.
        /// </summary>
        public void hideMeter()
        {
            if (takeMeter.isVisible)
            {
                takeMeter.isVisible = false;
            }
        }

        /// <summary>
        /// Builds the key from resourceType: a plant node asks for inventory_plant, and vine and
        /// bluevine both ask for inventory_vine.
        /// </summary>
        public CRInventoryItem getInventoryItem()
        {
            return MasterItemGenerator.GenerateInventoryItemByString("inventory_" + resourceType);
        }

        /// <summary>
        /// Joins the prefix with three rolls of 0 to 99 as text. Example: ore with rolls 7, 42 and
        /// 5 gives ore7425, and so do rolls 74, 2 and 5, so ids can repeat.
        /// </summary>
        protected void setID(string prefix)
        {
            id = prefix + UnityEngine.Random.Range(0, 100) + UnityEngine.Random.Range(0, 100) + UnityEngine.Random.Range(0, 100);
        }
    }
}
