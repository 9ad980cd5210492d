using Xunit;

public class LaunchTests
{
	[Fact]
	public void TheGameStartsAtTheTitleMenu()
	{
		using GameRun run = new GameRun();
		string screen = run.Play("frames 300\nscreen\nquit\n");
		Assert.Contains("\"NEW GAME\"", screen);
		Assert.Contains("\"QUIT\"", screen);
		Assert.Equal("", run.errors);
	}
}
