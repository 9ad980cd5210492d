using Xunit;

public class SteamTests
{
	[Fact]
	public void AchievementsAreNotStoredWithoutSteam()
	{
		SteamConnector.AddAchievement("test", "achievement_00");
		Assert.False(SteamConnector.SetAchievements("achievement_00"));
		Assert.False(new Achievement("test", "achievement_00", out bool retrieved).found);
		Assert.False(retrieved);
	}
}
