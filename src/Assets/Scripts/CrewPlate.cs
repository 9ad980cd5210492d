/*
 * Builds the HUD parts that show one crewman or an info popup. CrewPlate draws a crewman's name,
 * face, action icon, rank and health, and SetCrewData links the plate and the crewman to each
 * other. HoverBox is a framed popup with a cyan text label and an optional image above it.
 * INVUIelement adds nothing to CRobject.
 */
using UnityEngine;

public class CrewPlate : CRInfoObject
{
    private CRobject highlight;

    private FLabel name;

    private string crewmenID;
    private int crewmenIndex;

    public UI_Meter healthMeter;
    public CRobject healthbar;
    public CRobject doingIcon;
    public CRobject icon;
    public string faceString;
    private CRobject FaceObject;
    private CRobject headSprite;
    public bool hasFaceData;

    /// <summary>
    /// Set to the hit points given on the first UpdateHP call.
    /// </summary>
    public float lastHP = -999f;

    public CrewPlate()
    {
        // Built here but attached only when UpdateHP first creates the health bar holder.
        healthMeter = new UI_Meter(24f, 8f, 4, HexToColor(DBblue()), true);
        this.setSprite("crewui_plate");
        this.setColor(HexToColor(DBblack()));
        this.highlight = new CRobject();
        this.highlight.setSprite("crewui_highlight");
        AddChild(this.highlight);
        this.name = new FLabel("emulogic", "test");
        // The name label is a child of the highlight, so it is tinted and shown with it, and it
        // sits 5 units below the plate's top edge.
        this.name.y = (float)this.height / 2f - 5f;
        this.highlight.AddChild(this.name);
    }

    /// <summary>
    /// Sets the hover text from the crewman's names, skipping blank parts. Example: "Ann" and "Lee"
    /// give "Ann Lee", and only "Lee" gives "Lee". It then rebuilds the face, from the head sprite
    /// when colour data is used or from the face sprite name otherwise, with visible hair and
    /// headpiece sprites stacked on top.
    /// </summary>
    public void SetFace(Crewmen c)
    {
        string hoverstr = "";
        if (c.firstName != "" && c.firstName != " ")
        {
            hoverstr += c.firstName;
        }
        if (c.lastName != "" && c.lastName != " ")
        {
            if (hoverstr != "")
            {
                hoverstr += " ";
            }
            hoverstr += c.lastName;
        }
        hoverInfo = hoverstr;
        if (FaceObject != null)
        {
            FaceObject.RemoveAllChildren();
            FaceObject.RemoveFromContainer();
            FaceObject = null;
        }
        if (c.useColorData)
        {
            FaceObject = new CRobject();
            FaceObject.setSprite(c.head.stand.name);
            if (c.hairOrAccessory != null && c.hairOrAccessory.isVisible)
            {
                FSprite iconSprite = new FSprite(c.hairOrAccessory.stand.name);
                FaceObject.AddChild(iconSprite);
            }
            if (c.headpeice != null && c.headpeice.isVisible)
            {
                FSprite iconSprite = new FSprite(c.headpeice.stand.name);
                FaceObject.AddChild(iconSprite);
            }
        }
        else if (c.faceString != null && c.faceString != "")
        {
            FaceObject = new CRobject();
            FaceObject.setSprite(c.faceString);
            if (c.hairOrAccessory != null && c.hairOrAccessory.isVisible)
            {
                FSprite iconSprite = new FSprite(c.hairOrAccessory.stand.name);
                FaceObject.AddChild(iconSprite);
            }
            if (c.headpeice != null && c.headpeice.isVisible)
            {
                FSprite iconSprite = new FSprite(c.headpeice.stand.name);
                FaceObject.AddChild(iconSprite);
            }
        }
        if (FaceObject != null)
        {
            FaceObject.SetPosition(c.facePosition);
            AddChild(FaceObject);
            // Sending the face to the back draws it behind the plate's other children.
            FaceObject.MoveToBack();
        }
        // Set even when neither face source was available and no face was built.
        hasFaceData = true;
    }

    public void SetHIghlightColor(Color color)
    {
        highlight.setColor(color);
    }

    public int GetIndex()
    {
        return this.crewmenIndex;
    }

    public Color GetHighlightColor()
    {
        return highlight.currentColor();
    }

    public FLabel GetLabel()
    {
        return name;
    }

    /// <summary>
    /// Keeps at most the first five characters. Example: "Rodriguez" shows as "Rodri", and null or
    /// empty input clears the label.
    /// </summary>
    public void SetName(string originalname)
    {
        string str = "";
        if (originalname != null && originalname != "")
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < originalname.Length)
                {
                    str += originalname[i].ToString();
                }
            }
        }
        this.name.text = str;
    }

    /// <summary>
    /// Mirrors the given sprite onto a holder created on the first call and placed 5 units inside
    /// the right edge. It swaps the element only when the name differs, so the holder is not reset
    /// every frame.
    /// </summary>
    public void UpdateActionIcon(FSprite aicon)
    {
        if (doingIcon == null)
        {
            doingIcon = new CRobject();
            AddChild(doingIcon);
            doingIcon.isVisible = false;
            doingIcon.x = width / 2f - 1f - 4f;
        }

        if (aicon.isVisible && !doingIcon.isVisible)
        {
            doingIcon.setSprite(aicon.element.name);
            doingIcon.isVisible = true;
        }
        else if (aicon.isVisible && doingIcon.isVisible)
        {
            if (doingIcon.getElement().name != aicon.element.name)
            {
                doingIcon.setElement(Futile.atlasManager.GetElementWithName(aicon.element.name));
            }
        }
        else if (!aicon.isVisible && doingIcon.isVisible)
        {
            doingIcon.isVisible = false;
        }
    }

    public void SetRank(string rank)
    {
        // The rank icon is aligned to the health bar, so it is ignored until UpdateHP has created
        // that bar.
        if (healthbar == null)
        {
            return;
        }
        if (icon == null)
        {
            icon = new CRobject();
            icon.y = healthbar.y;
            icon.x = icon.x - icon.width - 9f;
            AddChild(icon);
        }
        icon.setSprite(rank);
    }

    /// <summary>
    /// The first call only builds the health bar and records lastHP without filling the meter;
    /// later calls pass the values on to the meter.
    /// </summary>
    public void UpdateHP(float hp, float hpOriginal)
    {
        if (healthbar == null)
        {
            healthbar = new CRobject();
            healthbar.AddChild(healthMeter);
            healthbar.width = healthMeter.width;
            healthbar.height = healthMeter.height;
            // Sits the bar 2 units above the plate's bottom edge.
            healthbar.y = -(height / 2f) + 2f + healthbar.height / 2f;
            AddChild(healthbar);
            lastHP = hp;
        }
        else
        {
            healthMeter.Update(hp, hpOriginal);
        }
    }

    /// <summary>
    /// Converts health to a whole percent and maps it to one of eleven element names in steps of
    /// ten. Example: 45 of 60 gives 75 and "friendlyhp7", 100 or more gives "friendlyhp10", and
    /// anything below 10 gives "friendlyhp0".
    /// </summary>
    protected string getHealthBarElementString(float hp, float hpOriginal)
    {
        float hppercent = 100f / hpOriginal;
        int i = (int)Mathf.Floor(hp * hppercent);
        string fileName = "friendlyhp";
        if (i >= 100)
        {
            return fileName + 10;
        }
        if (i < 100 && i >= 90)
        {
            return fileName + 9;
        }
        if (i < 90 && i >= 80)
        {
            return fileName + 8;
        }
        if (i < 80 && i >= 70)
        {
            return fileName + 7;
        }
        if (i < 70 && i >= 60)
        {
            return fileName + 6;
        }
        if (i < 60 && i >= 50)
        {
            return fileName + 5;
        }
        if (i < 50 && i >= 40)
        {
            return fileName + 4;
        }
        if (i < 40 && i >= 30)
        {
            return fileName + 3;
        }
        if (i < 30 && i >= 20)
        {
            return fileName + 2;
        }
        if (i < 20 && i >= 10)
        {
            return fileName + 1;
        }
        else if (i < 10)
        {
            return fileName + 0;
        }
        return "";
    }

    /// <summary>
    /// Stores the crewman's id and index, shows the last name (or the first name when the last is
    /// blank), and gives the crewman a reference back to this plate.
    /// </summary>
    public void SetCrewData(Crewmen c)
    {
        this.crewmenID = c.id;
        this.crewmenIndex = CrewmenManager.getCrewmansIndex(c);
        string name = c.lastName;
        if (name == "" || name == " ")
        {
            name = c.firstName;
        }
        this.SetName(name);
        this.highlight.setColor(HexToColor(DBblue()));
        c.plate = this;
    }
}

public class HoverBox : UIBox
{
    private FLabel label;
    private CRobject hoverImage;

    /// <summary>
    /// Without an image the box is w+2 by h+2. With an image it widens to fit the image plus 4 and
    /// grows by the image height plus 2. The image sits at the top with the label 10 units below
    /// it. Example: 100x20 with a 120x40 image gives 124x64, the image at y 12 and the label at y
    /// -18.
    /// </summary>
    public HoverBox(float w, float h, string image)
    {
        if (image == null || image == "")
        {
            this.width = w + 2f;
            this.height = h + 2f;
            this.SetupUIBox(w, h, false, false, false, true);
            label = new FLabel("emulogic", "");
            AddChild(label);
            label.color =  HexToColor(DBcyan());
        }
        else
        {
            hoverImage = new CRobject();
            hoverImage.setSprite(image);
            this.width = w + 2f;
            this.height = h + 2f;
            if (hoverImage.width > width)
            {
                width = hoverImage.width + 4f;
            }
            this.height = hoverImage.height + height + 2f;
            w = width;
            h = height;
            this.SetupUIBox(w, h, false, false, false, true);
            label = new FLabel("emulogic", "");
            AddChild(label);
            label.color =  HexToColor(DBcyan());
            AddChild(hoverImage);
            hoverImage.y = height / 2f - (hoverImage.height / 2);
            label.y = hoverImage.y - (hoverImage.height / 2) - 10f;
        }
    }

    public void SetLabel(string str)
    {
        label.text = str;
    }
}

public class INVUIelement : CRobject
{
}
