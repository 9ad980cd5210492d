using System.Linq;
using Xunit;
public class ScratchTests
{
	[Fact]
	public void Probe()
	{
		using GameRun run = new GameRun();
		Session session = run.StartHere();
		session.Click(512, 364, 0);
		session.Frames(30);
		session.Key(UnityEngine.KeyCode.Escape);
		session.Frames(400);
		session.Click(500, 300, 0);
		session.Frames(600);
		foreach (Crewmen c in CrewmenManager.getAllCrewmen())
		{
			UnityEngine.Vector2 g = c.LocalToGlobal(UnityEngine.Vector2.zero);
			System.Console.WriteLine(c.firstName + " vis=" + c.isVisible + " a=" + c.alpha + " pos=" + c.GetPosition() + " global=" + g + " cont=" + (c.container == null ? "null" : c.container.GetType().Name) + " children=" + c.GetChildCount());
		}
		System.Console.WriteLine("level " + TutorialManager.TutorialLevel() + " map " + PlanetManager.getLevel().area.map.GetPosition() + " drop " + PlanetManager.getLevel().area.dropPoint + " ship " + PlanetManager.getship().GetPosition());
		System.Console.WriteLine(string.Join("\n", session.Screen().Where(l => !l.Contains("16x16white") && !l.Contains("tileset") && !l.Contains("flake"))));
	}
}
