using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    // What the stand-ins print while the action runs.
    public static string Printed(Action action)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        Console.SetOut(printed);
        action();
        Console.SetOut(console);
        return printed.ToString();
    }

    static MainMenuTouch Started(int acceptPolicy)
    {
        PlayerPrefs.SetInt("acceptPolicy", acceptPolicy);
        var menu = Program.Menu();
        menu.Start();
        return menu;
    }

    static void AssertServicesStarted(string printed)
    {
        Assert.Contains("initialised with YOUR_UNITY_ADS_GAME_ID", printed);
        Assert.Contains("interstitial asked for at MainMenu", printed);
        Assert.Contains("Play Games: activated", printed);
    }

    [Fact]
    public void StartWaitsForThePolicy()
    {
        var menu = Started(0);
        Program.Frame(menu, 520, 685);
        Assert.True(menu.textHolder.activeSelf);
        Assert.False(menu.levelButtons.gameObject.activeSelf);
        AssertServicesStarted(Printed(() => menu = Started(1)));
        Assert.False(menu.textHolder.activeSelf);
    }

    [Theory]
    [InlineData(0, true, false, true, 0)]
    [InlineData(0, false, true, true, 1)]
    [InlineData(1, true, false, false, 1)]
    public void AcceptPolicySignsInWhileSocialSignInIs0(int socialSignIn, bool answer, bool loggedIn, bool loggedInAfter, int socialSignInAfter)
    {
        var menu = Started(0);
        PlayerPrefs.SetInt("socialSignIn", socialSignIn);
        Social.localUser.answer = answer;
        GameVars.isLoggedIn = loggedIn;
        AssertServicesStarted(Printed(menu.acceptPolicy));
        Assert.Equal(1, PlayerPrefs.GetInt("acceptPolicy"));
        Assert.False(menu.textHolder.activeSelf);
        Assert.Equal(loggedInAfter, GameVars.isLoggedIn);
        Assert.Equal(socialSignInAfter, PlayerPrefs.GetInt("socialSignIn"));
        Program.Frame(menu, 520, 685);
        Assert.True(menu.levelButtons.gameObject.activeSelf);
    }

    [Fact]
    public void LearnMoreOpensThePolicy()
    {
        Assert.Contains("OpenURL: http://www.studio-games.example/privacy-policy.html", Printed(Program.Menu().leanMorePolicy));
    }

    [Fact]
    public void ButtonsAreScaledToTheScreen()
    {
        var menu = Started(1);
        GUI.matrix = default;
        GUI.click = new Vector3(760, 685, 0);
        Assert.Equal("", Printed(menu.OnGUI));
        GUI.click = new Vector3(991, 953, 0);
        Assert.Contains("OpenURL: market://details?id=", Printed(menu.OnGUI));
        GUI.click = new Vector3(520, 685, 0);
        menu.OnGUI();
        Assert.True(menu.gameObject.activeSelf);
        Program.Frame(menu, 520, 685);
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(menu.levelButtons.gameObject.activeSelf);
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
        PlayerPrefs.SetInt("socialSignIn", 1 - socialSignIn);
        Social.localUser.answer = answer;
        Assert.Equal("", Printed(() => Program.Frame(menu, 60, 60)));
        Assert.Equal(answer, GameVars.isLoggedIn);
        Assert.Equal(socialSignIn, PlayerPrefs.GetInt("socialSignIn"));
        Assert.Equal(answer, Printed(() => Program.Frame(menu, 60, 60)).Contains("leaderboard shown"));
    }
}
