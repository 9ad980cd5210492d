//the grave left on a planet where a crewman died; its hover info is the crewman's name
public class Grave : CRInfoObject
{
	public Grave()
	{
	}
}
