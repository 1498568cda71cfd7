// The start: plays the Unity engine's part for the game's scripts. Each scene's set-up makes the objects
// that a scene would hold and adds the real scripts; Main calls them as the engine does, moves the clock
// on and prints one line a step.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var menu = Menu();
        menu.Start();
        Frame(menu, 520, 685);
        Console.WriteLine("menu, first run: policy shown " + menu.textHolder.activeSelf + ", a click on Start answered " + menu.levelButtons.gameObject.activeSelf);
        menu.acceptPolicy();
        Console.WriteLine("policy accepted: policy shown " + menu.textHolder.activeSelf + ", sign-in failed: logged in " + GameVars.isLoggedIn + ", socialSignIn " + PlayerPrefs.GetInt("socialSignIn"));
        menu.leanMorePolicy();
        Social.localUser.answer = true;
        Frame(menu, 60, 60);
        Console.WriteLine("Leaderboard clicked, signed in: logged in " + GameVars.isLoggedIn + ", socialSignIn " + PlayerPrefs.GetInt("socialSignIn"));
        Frame(menu, 60, 60);
        Frame(menu, 760, 685);
        Frame(menu, 520, 685);
        Console.WriteLine("Start clicked: menu active " + menu.gameObject.activeSelf + ", level buttons active " + menu.levelButtons.gameObject.activeSelf);
    }

    // One OnGUI frame with a click at (x, y) of the 1280x800 layout, scaled to the screen.
    public static void Frame(MainMenuTouch menu, float x, float y)
    {
        GUI.click = new Vector3(x * Screen.width / 1280, y * Screen.height / 800, 0);
        menu.OnGUI();
    }

    public static MainMenuTouch Menu()
    {
        Application.LoadLevel("menu");
        Screen.width = 1920;
        Screen.height = 1200;
        var menu = (MainMenuTouch)new GameObject("menu").AddComponent(typeof(MainMenuTouch));
        menu.textHolder = new GameObject("textHolder");
        menu.levelButtons = new GameObject("levelButtons").transform;
        menu.levelButtons.gameObject.SetActive(false);
        menu.startGameBtn = new Texture2D(200, 100);
        menu.rateGameBtn = new Texture2D(200, 100);
        menu.leaderBoardBtn = new Texture2D(100, 100);
        menu.gui = new GUIStyle();
        return menu;
    }
}
