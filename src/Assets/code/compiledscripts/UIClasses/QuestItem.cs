// An entry of the mission log: its picture, name and text; logIndex is its slot in
// StatsAndModiferManager's quest items, QL its place in the story (the highest is the current one)
public class QuestItem : CRobject
{
    public int logIndex;
    public int QL;
    public string name = "";
    public string description = "";
}
