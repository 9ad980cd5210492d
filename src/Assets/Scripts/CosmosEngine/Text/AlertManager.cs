/*
 * Holds three UI helpers: a flashing border around the screen, a static mailbox for text alerts,
 * and a label that fades in through fixed colour stages. TextAlertManager keeps one slot per kind
 * of alert, each a flag plus a value. A producer calls a new... method, which sets the flag and
 * replaces the value, so only the latest value is kept. A consumer polls the has... or have...
 * method, then calls the matching take... method, which returns the value and clears the flag.
 * StatusOverlay and CRText advance by frame time scaled by SettingsManager.modspeed, so their
 * update methods must run every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class StatusOverlay : FContainer
{
	public string currentColor = "";
	List<CRobject> frame;

	float flashSpeed = .05f;

	

    /// <summary>
    /// Builds eight sprites whose names end in the colour: four straight edges and four corners.
    /// The top and bottom edges use the side sprite rotated 90 degrees, so its width is the
    /// thickness used to pull them in from the screen edge. The right-hand corners are mirrored
    /// with scaleX -1. Red flashes at 0.05 per step; any other colour flashes at 0.02.
    /// </summary>
    public StatusOverlay(string color)
    {
		this.currentColor = color;
		frame = new List<CRobject>();

		string baseString = "boarder_"  + color;
		string topstring = "boarder_alert_top_" + color;
		string bottomstring = "boarder_alert_bottom_" + color;

		CRobject top = new CRobject();
		top.setSprite(baseString);
		top.y = Futile.screen.halfHeight - top.width/2;
		top.rotation = 90;

		AddChild(top);
		frame.Add(top);

        CRobject bottom = new CRobject();
		bottom.setSprite(baseString);
		bottom.y = -Futile.screen.halfHeight + bottom.width/2;
		bottom.rotation = 90;
		AddChild(bottom);
		frame.Add(bottom);

		CRobject left = new CRobject();
		left.setSprite(baseString);
		left.x = -Futile.screen.halfWidth + left.width/2;
		AddChild(left);
		frame.Add(left);

		CRobject right = new CRobject();
		right.setSprite(baseString);
		right.x = Futile.screen.halfWidth - right.width/2;
		AddChild(right);
		frame.Add(right);

		CRobject topleft = new CRobject();
		topleft.setSprite(topstring);
		topleft.x = -Futile.screen.halfWidth + topleft.width/2;
		topleft.y = Futile.screen.height/2 - topleft.height/2;
		AddChild(topleft);
		frame.Add(topleft);

		CRobject topright = new CRobject();
		topright.setSprite(topstring);
		topright.scaleX = -1;
		topright.x = Futile.screen.halfWidth - topright.width/2;
		topright.y = Futile.screen.height/2 - topright.height/2;
		AddChild(topright);
		frame.Add(topright);

		CRobject bottomleft = new CRobject();
		bottomleft.setSprite(bottomstring);
		bottomleft.x = -Futile.screen.halfWidth + bottomleft.width/2;
		bottomleft.y = -Futile.screen.height/2 + bottomleft.height/2;
		AddChild(bottomleft);
		frame.Add(bottomleft);

		CRobject bottomright = new CRobject();
		bottomright.setSprite(bottomstring);
		bottomright.scaleX = -1;
		bottomright.x = Futile.screen.halfWidth - bottomright.width/2;
		bottomright.y = -Futile.screen.height/2 + bottomright.height/2;
		AddChild(bottomright);
		frame.Add(bottomright);

        if (color == "red")
        {
			this.flashSpeed = .05f;
        }
        else
        {
			this.flashSpeed = .02f;
		}

    }

	/// <summary>
	/// Moves alpha back and forth between 0 and 1. The sign of flashSpeed flips whenever alpha
	/// passes either bound, so the overlay pulses.
	/// </summary>
	public void update()
    {
		this.alpha -= this.flashSpeed * SettingsManager.modspeed * Time.deltaTime;
        if (this.alpha <= 0 || this.alpha >= 1)
        {
			this.flashSpeed *= -1;
        }
    }
}

/// <summary>
/// All state is static and shared by every caller. The list take methods copy the stored list and
/// then clear it.
/// </summary>
public class TextAlertManager : FNode
{
	static bool hasDetailStringList;
    static bool hasSingleStringAlert;
	static bool hasInventoryStringAlert;
	static bool hasStarmapAlert;
	static bool hasSSNameString;
	static bool hasSSDetailStrings;
	static bool hasPLATINVstring;
    static bool hasaPLATobjectiveString;
    static bool hasTraitString;
    static bool hasTraitList;
    static bool hasHUDdetailString;
    static bool hasShipMenuString;
	static bool hasFileString;

	static List<string> detailStrings;
	static string singleString;
	static string starmapString;
	static List<string> inventoryString;
	static string SSnameString;
	static List<string> fileString;


	static List<string> SSDetailStrings;
	static string platINVstring;
    static string traitString;
    static List<string> traitList;
    static string platObjectiveString;
    static string platHudString;
    static string shipMenuString;
    static string shipString;
    static bool hasNewShipString;


    /// <summary>
    /// Only the detail list and the single string are set here. The other list slots stay null
    /// until their new... method runs, so their take methods need that call first.
    /// </summary>
    public TextAlertManager()
	{
        detailStrings = new List<string>();
        singleString = "";
    }

	public static bool hasAShipMenuString()
    {
		return hasShipMenuString;
    }

	public static bool HasFileString()
    {
		return hasFileString;
    }

    public static bool hasATraitList()
    {
        return hasTraitList;
    }

    public static bool hasANewShipString()
    {
        return hasNewShipString;
    }

    public static bool hasATraitString()
    {
        return hasTraitString;
    }

    public static bool hasPlatObjectiveString()
    {
        return hasaPLATobjectiveString;
    }

    public static bool hasAPlatHudString()
    {
        return hasHUDdetailString;
    }

    public static bool hasPlanetINVstring()
    {
        return hasPLATINVstring;
    }

    public static bool haveSSnameString()
    {
        return hasSSNameString;
    }

    public static bool haveSSDetailStrings()
    {
        return hasSSDetailStrings;
    }

    public static void newShipScreenString(string str)
    {
		hasShipMenuString = true;
		shipMenuString = str;
    }

    public static void newTraitList(List<string> str)
    {
        hasTraitList = true;
        traitList = str;
    }

    public static void newPlatObjectiveString(string str)
    {
		hasaPLATobjectiveString = true;
		platObjectiveString = str;
    }

    public static void newHUDdetailstring(string str)
    {
        hasHUDdetailString = true;
        platHudString = str;
    }

    public static void newPlatINVstring(string str)
    {
		hasPLATINVstring = true;
		platINVstring = str;
    }

    public static void newShipString(string str)
    {
        shipString = str;
		hasNewShipString = true;
    }


	public static void newStarmapString(string str)
    {
		hasStarmapAlert = true;
		starmapString = str;
    }
	public static bool haveStarmapString()
    {
		return hasStarmapAlert;
    }

	public static bool haveInventoryString()
    {
		return hasInventoryStringAlert;
    }


	public static bool haveDetailStringList()
    {
		return hasDetailStringList;
    }

	public static bool haveSingleStringAlert()
    {
		return hasSingleStringAlert;
    }

    /// <summary>
    /// Each string take method returns the stored value, resets it to "" and clears its flag.
    /// </summary>
    public static string takeShipScreenString()
    {
        string s = shipMenuString;
        shipMenuString = "";
        hasShipMenuString = false;
        return s;
    }

    /// <summary>
    /// NewFileString keeps the caller's list itself, not a copy, so clearing it here also empties
    /// the list the producer passed in.
    /// </summary>
    public static List<string> TakeFileString()
    {
        List<string> s = new List<string>();
        foreach (string s2 in fileString)
        {
            s.Add(s2);
        }
        fileString.Clear();
		hasFileString = false;
        return s;
    }

    public static string takeHUDDetailString()
    {
        string s = platHudString;
        platHudString = "";
        hasHUDdetailString = false;
        return s;
    }

    public static string takeShipString()
    {
        string s = shipString;
        shipString = "";
        hasNewShipString = false;
        return s;
    }

    public static string takeTraitString()
    {
        string s = traitString;
        traitString = "";
        hasTraitString = false;
        return s;
    }

    public static string takePlatObjectiveString()
    {
        string s = platObjectiveString;
        platObjectiveString = "";
        hasaPLATobjectiveString = false;
        return s;
    }

	public static List<string> takeInventoryAlertString()
    {
		List<string> s = new List<string>();

        for (int i = 0; i < inventoryString.Count; i++)
        {
			s.Add(inventoryString[i]);
        }
		inventoryString.Clear();
		hasInventoryStringAlert = false;
		return s;
	}

    public static string takePLATINVAlertString()
    {
		string s = platINVstring;
		platINVstring = "";
		hasPLATINVstring = false;
		return s;
    }

	public static string takeSSnameString()
    {
		string s = SSnameString;
		SSnameString = "";
		hasSSNameString = false;
		return s;
    }

	public static string takeStarmapAlert()
    {
		string s = starmapString;
		starmapString = "";
		hasStarmapAlert = false;
		return s;
    }

    public static List<string> takeTraitsList()
    {
        List<string> s = new List<string>();

        foreach (string s2 in traitList)
        {
            s.Add(s2);
        }
        traitList.Clear();
        hasTraitList = false;
        return s;
    }

    public static List<string> takeDetailStringList()
    {
        List<string> s = new List<string>();

        foreach (string s2 in detailStrings)
        {
            s.Add(s2);
        }
        detailStrings.Clear();
        hasDetailStringList = false;
        return s;
    }

    public static List<string> takeSSDetailStringList()
    {
        List<string> s = new List<string>();

        foreach (string s2 in SSDetailStrings)
        {
            s.Add(s2);
        }
        SSDetailStrings.Clear();
        hasSSDetailStrings = false;
        return s;
    }

    public static string takeSingleStringAlert()
    {
        string s = singleString;
        singleString = "";
        hasSingleStringAlert = false;
        return s;
    }

	/// <summary>
	/// Stores the caller's list by reference and replaces any earlier one.
	/// </summary>
	public static void newInventoryStringAlert(List<string> str)
    {
		hasInventoryStringAlert = true;
		inventoryString = str;
    }

	public static void newTraitAlert(string str)
    {
		hasTraitString = true;
		traitString = str;
    }



    public static void newSingleStringAlert(string str)
    {
        hasSingleStringAlert = true;
        singleString = str;
    }

    public static void NewFileString(List<string> strings)
    {
        fileString = strings;
		hasFileString = true;

    }

    public static void newSSNameAlert(string str)
    {
		hasSSNameString = true;
		SSnameString = str;
    }

	

	/// <summary>
	/// Replaces any previous detail list outright; unread entries from that list are lost.
	/// </summary>
	public static void newDetailsAlert(List<string> alerts)
    {
		detailStrings = alerts;
		hasDetailStringList = true;
    }

    public static void newSSDetailsAlert(List<string> alerts)
    {
        SSDetailStrings = alerts;
        hasSSDetailStrings = true;
    }




}

/// <summary>
/// A label whose text fades in. It starts empty, and each time the cooldown runs out, Update moves
/// colorPount up one stage and ColorBasedOnStage redraws the text in that stage's colour. Stage 5
/// sets the final white or black and marks the label complete.
/// </summary>
public class CRText : FNode
{
	float cooldown = .6f;
	float cooldownOG = .6f;

	FLabelColorized label;
	int colorPount;
	string ogString = "";
	bool complete;

	public bool isBlack;

	/// <summary>
	/// Public line height for laying labels out.
	/// </summary>
	public float height = 10;
	public bool Shown;

	public CRText(string str, FLabelAlignment align, float fadespeed, bool endInBlack)
    {
		this.isBlack = endInBlack;
		this.cooldown = fadespeed;
		this.cooldownOG = fadespeed;
		this.ogString = str;
		this.label = new FLabelColorized("emulogic", "");
		this.label.alignment = align;
		this.colorPount = 1;
		
	}

	/// <summary>
	/// Sets a plain colour and restores the unmarked text, but only when the colour changes; this
	/// replaces any stage markup.
	/// </summary>
	public void SEtColor(Color color)
    {
        if (this.label.color != color)
        {
			this.label.color = color;
			this.label.richText = this.ogString;
        }

    }     

    public void Update()
    {
        if (this.colorPount < 5)
        {
            // With fadespeed 0.6 and modspeed 1, each stage takes 0.6 / 0.1 = 6 seconds of frame
            // time.
            this.cooldown -= (.1f) * SettingsManager.modspeed * Time.deltaTime;
            if (this.cooldown <= 0)
            {
                this.cooldown = (this.cooldownOG);
                this.colorPount += 1;
				this.ColorBasedOnStage();
            } 
        }
	}

    /// <summary>
    /// Returns to stage 1 with empty text and alpha 0; nothing in this class raises alpha again.
    /// </summary>
    public void Reset()
    {
		this.complete = false;
		this.label.richText = "";
		this.label.alpha = 0;
		this.colorPount = 1;
		this.cooldown = this.cooldownOG;
    }

	public bool Complete()
    {
		return this.complete;
    }

    public void ColorBasedOnStage()
    {
        if (this.colorPount == 0)
        {
			this.label.richText = ColorizeText(DBblack(), this.ogString);
		}
		else if (this.colorPount == 1)
		{
			this.label.richText = ColorizeText(DBpurple(), this.ogString);
		}
		else if (this.colorPount == 2)
		{
			this.label.richText = ColorizeText(DBdarkgrey(), this.ogString);
		}
		else if (this.colorPount == 3)
		{
			this.label.richText = ColorizeText(DBmedgrey(), this.ogString);
		}
		else if (this.colorPount == 4)
		{
			this.label.richText = ColorizeText(DBlightgrey(), this.ogString);
		}
		else if (this.colorPount == 5)
        {
            if (!isBlack)
            {
				this.label.richText = ColorizeText(DBwhite(), this.ogString);
            }
            else
            {
				this.label.richText = ColorizeText(DBblack(), this.ogString);
            }
			this.complete = true;
        }
    }

	public FLabelColorized GetLabel()
    {
		return this.label;
    }


    /// <summary>
    /// Wraps text in the label's colour tags; e.g. hex "abc" and "Hi" give "[abc]Hi[-]".
    /// </summary>
    public string ColorizeText(string hex, string str)
    {
        return "[" + hex + "]" + str + "[-]";
    }


}
