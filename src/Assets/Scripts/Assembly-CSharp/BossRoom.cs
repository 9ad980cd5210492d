/// <summary>
/// Boss-room Area that queues primus_X.xml with cave1 at Xorder 3.
/// </summary>
public class BossRoom : Area
{
    public BossRoom()
    {
        this.isBossRoom = true;
        this.getDataForLater("Levels/", "primus_X.xml", "cave1", false, false);
        this.Xorder = 3;
    }
}
