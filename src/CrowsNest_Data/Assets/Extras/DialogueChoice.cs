// One answer to a response, read from a <choice> by CommData and acted on by UI_Comms.
// indexToGoTo: the response to go to, or 999 exit, 991 hostile, 990 hire, 987-989 finale, 9980+N map level N
public class DialogueChoice {
	public string choiceText = "";
	public string hexValue = "";
	public int indexToGoTo;
	public bool deleate;

	// requirements (req, itemreq)
	public bool alert;
	public bool requiresPlanetComplete;
	public bool requiresPlanetLevel;
	public bool requiresMapLevel;
	public bool requiresItem;
	public string requirement = "";
	public int maplevel;

	// rewards (addpl, giveDY, dropItem, questitem, addrep)
	public bool givesNewPlanetLevel;
	public string planetToUpgrade = "";
	public int amountToGive;
	public bool givesMoney;
	public bool dropsItem;
	public bool givesQuestItem;
	public string itemToDrop = "";
	public bool adjustsRep;
	public bool adjustsHumanRep;
	public bool adjustsAnoaRep;
	public bool adjustskaidunRep;
	public bool adjustsKursahRep;
	public bool adjustsSunaRep;
	public bool adjustsPirateRep;

	// the item count, money, reputation or planet level that goes with the above
	public int amount;
}
