//a tile of a TMXLayer, placed by TMXMap; status is what the ship's oxygen display shades it by
public class TMXTile : CRobject
{
	public float status;
}
