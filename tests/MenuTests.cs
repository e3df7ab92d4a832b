using System.IO;
using Xunit;

public class MenuTests
{
	static string Output(System.Action run)
	{
		// The console is restored in finally, so a run that throws does not leave later output
		// redirected; "\r" is removed so the "\n" expectations also hold with Windows line
		// endings.
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		try { run(); }
		finally { System.Console.SetOut(console); }
		return output.ToString().Replace("\r", "");
	}

	[Fact]
	public void Menu_asks_for_a_banner_at_the_top_loads_and_shows_it()
	{
		Assert.Contains("ads: banner ca-app-pub-0000000000000000/0000000000, size Banner, position Top\nads: banner loaded\nads: banner shown\n",
			Output(() => Scenes.Menu()));
	}

	[Fact]
	public void Menu_loaded_again_destroys_the_last_menus_banner_first()
	{
		Scenes.Menu();
		// Loading a scene destroys the previous scene's objects, and Destroy sends OnDestroy, so
		// the old banner is destroyed before the new one is requested.
		Assert.StartsWith("ads: banner destroyed\nklsfs\nads: banner ca-app-pub", Output(() => Scenes.Menu()));
	}

	[Fact]
	public void Interstitial_is_shown_only_once_made_and_loaded()
	{
		menuchartboost menu = Scenes.Menu();
		// ShowButton before CashButton finds the interstitial made but not loaded, so nothing is
		// shown.
		Assert.Equal("init\nads: interstitial ca-app-pub-0000000000000000/0000000000\nshow\nads: interstitial not loaded, not shown\n",
			Output(() => { menu.InitButton(); menu.ShowButton(); }));
		Assert.NotNull(Globals.interstitial);
		Assert.Equal("cash\nads: interstitial loaded\nshow\nads: interstitial shown\n", Output(() => { menu.CashButton(); menu.ShowButton(); }));
	}
}
