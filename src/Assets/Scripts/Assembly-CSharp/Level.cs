using System.Collections.Generic;

//a level of the older area system: the areas (rooms, each from its own .tmx) of one planet, its atlases, music and objective
public class Level : FContainer
{
	public string mapName = "";

	public string musicString = "";

	public string planet = "";

	public levelObjective objective;

	public bool hasObjective;

	public List<Area> maps = new List<Area>();

	private Dictionary<string, string> atlasesToLoad = new Dictionary<string, string>();

	public void setAtlasesToUse(string pathSTR, string filenameSTR)
	{
		if (!atlasesToLoad.ContainsKey(filenameSTR))
		{
			atlasesToLoad.Add(filenameSTR, pathSTR);
		}
	}

	public void addAnArea(Area area)
	{
		maps.Add(area);
	}
}
