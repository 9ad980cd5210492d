/// <summary>
/// Configures a data-only note drop that grants quest item 7 and saves under "xiwang_note".
/// </summary>
public class drop_xiwang_finalNote : DroppableItem
{
	public drop_xiwang_finalNote()
	{
		setSprite("note");
		detailString = "New Item Added to Log";
		justData = true;
		setExplodeVector();
		saveString = "xiwang_note";
		givesQuestItem = true;
		questItem = 7;
	}
}
