//a piece (room) of a planet that PlanetData puts together into a level
public class LGobject
{
}
