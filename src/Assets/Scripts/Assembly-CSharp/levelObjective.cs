//what a level asks of the crew (e.g. getItem: find the item named objectiveName), and the text that tells it
public class levelObjective
{
	public bool getItem;
	public string objectiveName;
	/// <summary>
	/// The wording that tells the objective; objectiveName is the item's name.
	/// </summary>
	public string objectiveText;
}
