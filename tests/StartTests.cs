/*
 * Runs the splash scene alone, in an unbooted session, and checks that it loads MainMenu between
 * 0.9 and 1.1 seconds.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashscreenLoadsTheMainMenuAfterOneSecond()
	{
		using (Session s = new Session(boot: false))
		{
			Engine.RegisterScene("Splash", () => new GameObject("Splash").AddComponent<Splashscreen>());
			Engine.RegisterScene("MainMenu", () => { });
			Engine.LoadScene("Splash");
			s.Run("wait 0.9");
			Assert.Equal("Splash", Application.loadedLevelName);
			s.Run("wait 0.2");
			Assert.Equal("MainMenu", Application.loadedLevelName);
		}
	}
}
