//the phase of the planet being explored: the name of the item its objective asks to find
public class PlanetPhase
{
	/// <summary>
	/// Static, so the whole game holds only one objective at a time.
	/// </summary>
	public static string objectiveToFind = "";
}
