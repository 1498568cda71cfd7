/*
 * xUnit checks for each scene, built by the same Program builders and driven by hand. Printed
 * captures what the stubs write to the console, and State gives the text the tests compare.
 * PlayerPrefs, GameVars, Social.localUser, GUI.click and GUI.matrix are static and survive
 * LoadLevel, so each test sets whatever it reads before acting. Parallel runs are turned off so no
 * two tests touch that state at once.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// The three lines the service stubs print, in the order Start or acceptPolicy is expected to
	/// call them.
	/// </summary>
	const string Services = "Unity Ads: initialised with YOUR_UNITY_ADS_GAME_ID\nChartboost: interstitial at MainMenu\nPlay Games: activated\n";

	static string Printed(Action action)
	{
		var printed = new StringWriter();
		var console = Console.Out;
		Console.SetOut(printed);
		action();
		Console.SetOut(console);
		return printed.ToString();
	}

	// Start starts the services only with the policy accepted.
	static MainMenuTouch Started(int acceptPolicy)
	{
		// Set before Menu(), because LoadLevel leaves PlayerPrefs alone and Start reads this key.
		PlayerPrefs.SetInt("acceptPolicy", acceptPolicy);
		var menu = Program.Menu();
		Assert.Equal(acceptPolicy == 1 ? Services : "", Printed(menu.Start));
		return menu;
	}

	[Fact]
	public void StartWaitsForThePolicy()
	{
		var menu = Started(0);
		Program.Frame(menu, 520, 685);
		Assert.StartsWith("policy True, menu True, level buttons False", Program.State(menu));
		Assert.StartsWith("policy False", Program.State(Started(1)));
	}

	/// <summary>
	/// The rows show the rule. A sign-in is tried only while socialSignIn is 0. Success sets
	/// isLoggedIn and leaves socialSignIn at 0. Failure sets socialSignIn to 1 and leaves
	/// isLoggedIn as it was, which is why the second row stays True.
	/// </summary>
	[Theory]
	[InlineData(0, true, false, "True, socialSignIn 0")]
	[InlineData(0, false, true, "True, socialSignIn 1")]
	[InlineData(1, true, false, "False, socialSignIn 1")]
	public void AcceptPolicySignsInWhileSocialSignInIs0(int socialSignIn, bool answer, bool loggedIn, string after)
	{
		var menu = Started(0);
		PlayerPrefs.SetInt("socialSignIn", socialSignIn);
		Social.localUser.answer = answer;
		GameVars.isLoggedIn = loggedIn;
		Assert.Equal(Services, Printed(menu.acceptPolicy));
		Program.Frame(menu, 520, 685);
		Assert.Equal("policy False, menu False, level buttons True, logged in " + after, Program.State(menu));
		Assert.Equal(1, PlayerPrefs.GetInt("acceptPolicy"));
	}

	[Fact]
	public void LearnMoreOpensThePolicy()
	{
		Assert.Equal("OpenURL: http://www.studio-games.example/privacy-policy.html\n", Printed(Program.Menu().leanMorePolicy));
	}

	[Fact]
	public void ButtonsAreScaledToTheScreen()
	{
		var menu = Started(1);
		// With a zero matrix every hit test fails, so the Rate click below can only land if OnGUI
		// sets its own scale. The later asserts require OnGUI to put the matrix back afterwards,
		// also when the policy is still open.
		GUI.matrix = default;
		foreach (var unscaled in new[] { 520, 760 })
		{
			// Layout coordinates that are not scaled to the 1920x1200 screen hit no button, so the
			// menu stays.
			GUI.click = new Vector3(unscaled, 685, 0);
			Assert.Equal("", Printed(menu.OnGUI));
		}
		Assert.StartsWith("policy False, menu True", Program.State(menu));
		GUI.click = new Vector3(991, 953, 0);
		Assert.Contains("OpenURL: market://details?id=", Printed(menu.OnGUI));
		Program.Frame(menu, 520, 685);
		Assert.StartsWith("policy False, menu False, level buttons True", Program.State(menu));
		Assert.Equal(default, GUI.matrix);
		Started(0).OnGUI();
		Assert.Equal(default, GUI.matrix);
	}

	[Theory]
	[InlineData(true, 0)]
	[InlineData(false, 1)]
	public void LeaderboardSignsInFirst(bool answer, int socialSignIn)
	{
		var menu = Started(1);
		GameVars.isLoggedIn = false;
		// The starting socialSignIn is the opposite of the expected one, so the assert proves the
		// click wrote it.
		PlayerPrefs.SetInt("socialSignIn", 1 - socialSignIn);
		Social.localUser.answer = answer;
		Program.Frame(menu, 60, 60);
		Assert.EndsWith("logged in " + answer + ", socialSignIn " + socialSignIn, Program.State(menu));
		// The first click only signs in. The leaderboard shows on the second click, and only if
		// that sign-in succeeded.
		Assert.Equal(answer, Printed(() => Program.Frame(menu, 60, 60)).Contains("leaderboard shown"));
	}

	[Fact]
	public void HitchesOnlyTheTrailerAndOnlyOnce()
	{
		var (hitch, trailer) = Program.Hitch();
		trailer.gameObject.tag = "Wall";
		hitch.StartCoroutine_Auto(hitch.OnTriggerEnter(trailer));
		Assert.False(hitch.isAttached);
		trailer.gameObject.tag = "Trailer";
		Assert.Equal("AudioSource: played hitch once\n", Printed(() =>
		{
			hitch.StartCoroutine_Auto(hitch.OnTriggerEnter(trailer));
			// A second entry during the first one's wait plays no sound.
			hitch.StartCoroutine_Auto(hitch.OnTriggerEnter(trailer));
		}));
		Time.Advance(0.5f);
		Assert.Equal("joint True at -4, Support False, midPoint z -1.5, camera 11 11 13, audio True", Program.State(hitch));
		Time.Advance(0.5f);
		Assert.EndsWith("audio False", Program.State(hitch));
	}

	[Fact]
	public void LoadsWithFourMarkersAGroupASecond()
	{
		var (load, markers) = Program.Loading();
		load.OnTriggerEnter(markers[0]);
		load.OnTriggerEnter(markers[1]);
		load.OnTriggerEnter(markers[2]);
		// Leaving takes a marker off the count, so after the fourth enters only three are inside
		// and loading does not start.
		load.OnTriggerExit(markers[0]);
		load.OnTriggerEnter(markers[3]);
		Assert.StartsWith("switch True, cameras True True False", Program.State(load));
		load.OnTriggerEnter(markers[0]);
		for (int second = 0; second < 5; second++)
		{
			// Zeroing one brake each second checks that Update applies 1000 again while loading.
			load.touchHandler.FrontLeftWheel.brakeTorque = 0;
			load.Update();
			Assert.Equal("switch False, cameras False False True, brakes 1000 1000, groups " + second + ", loaded False", Program.State(load));
			Time.Advance(1);
		}
		Assert.Equal("switch True, cameras False True False, brakes 0 0, groups 4, loaded True", Program.State(load));
		// After the fourth group, loadTrailer restores the cameras, switch and brakes and then
		// removes itself.
		Assert.Null(load.GetComponent(typeof(loadTrailer)));
	}

	[Fact]
	public void CountdownShowsTheSecondsLeftThenGoes()
	{
		var count = Program.Countdown();
		count.StartCoroutine_Auto(count.Start());
		Time.Advance(3.4f);
		count.Update();
		Assert.Equal(" (7)", ((GUIText)count.GetComponent(typeof(GUIText))).text);
		Time.Advance(6.5f);
		// At 9.9 s the label is still there; by 10.1 s both it and its parent are gone.
		Assert.NotNull(GameObject.Find("label"));
		Time.Advance(0.2f);
		Assert.Null(GameObject.Find("countdown"));
		Assert.Null(GameObject.Find("label"));
	}
}
