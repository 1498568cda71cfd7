// The start: plays the engine's part for each scene, one printed line a step.
using System;
using UnityEngine;

/// <summary>
/// Stands in for the engine. Each builder loads a fresh scene and wires up its objects. Main then
/// calls each behaviour's entry points by hand: Start, OnGUI, Update, trigger events, and
/// coroutines through StartCoroutine_Auto. Time.Advance resumes any coroutine whose wait is over.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// Menu() loads the "menu" scene first and sets the screen to 1920x1200, so Frame scales
		// clicks to that screen.
		var menu = Menu();
		menu.Start();
		// This is the Start button's spot in the layout. The policy has not been accepted yet, so
		// the tests expect the policy text to stay up and the level buttons to stay hidden.
		Frame(menu, 520, 685);
		Console.WriteLine("first run, Start clicked: " + State(menu));
		// Social.localUser.answer is still false here, so the sign-in that acceptPolicy tries
		// fails. The tests show that a failed sign-in sets socialSignIn to 1 and leaves
		// GameVars.isLoggedIn unchanged.
		menu.acceptPolicy();
		Console.WriteLine("policy accepted, sign-in failed: " + State(menu));
		menu.leanMorePolicy();
		// From here on Authenticate reports success. The tests show that a successful sign-in sets
		// isLoggedIn to true and socialSignIn to 0.
		Social.localUser.answer = true;
		// The tests show the sequence. The first Leaderboard click signs in even though
		// socialSignIn is 1, and the second shows the leaderboard. Rate opens the store page, and
		// Start hides the menu and shows the level buttons.
		foreach (var (x, y, button) in new[] { (60, 60, "Leaderboard"), (60, 60, "Leaderboard"), (760, 685, "Rate"), (520, 685, "Start") })
		{
			Frame(menu, x, y);
			Console.WriteLine(button + " clicked: " + State(menu));
		}

		var count = Countdown();
		// StartCoroutine_Auto runs the routine up to its first WaitForSeconds and queues the rest
		// until that wait is due.
		count.StartCoroutine_Auto(count.Start());
		// Find only returns objects that are still in the scene and whose parents are active, so
		// the loop stops once the parent "countdown" is gone. The condition is checked after each
		// 2-second step, so Update is never called on a removed label.
		for (; GameObject.Find("countdown") != null; Time.Advance(2))
		{
			count.Update();
			// No space is added after "reads" because the label text itself starts with one; the
			// tests expect " (7)" at 3.4 s of a 10-second countdown.
			Console.WriteLine(Time.timeSinceLevelLoad + " s: label reads" + ((GUIText)count.GetComponent(typeof(GUIText))).text);
		}
		Console.WriteLine(Time.timeSinceLevelLoad + " s: label and parent gone");

		var (hitch, trailer) = Hitch();
		// OnTriggerEnter is a coroutine here. The tests show it plays the hitch sound at once and
		// sets the joint, camera and midPoint after 0.5 s.
		hitch.StartCoroutine_Auto(hitch.OnTriggerEnter(trailer));
		Console.WriteLine("trailer entered: " + State(hitch));
		// One step covers both waits. By 1 s the tests expect the AudioSource to be removed as
		// well.
		Time.Advance(1);
		Console.WriteLine("1 s: " + State(hitch));

		var (load, markers) = Loading();
		// The tests show that loading starts only when all four ParkingTrigger markers are inside
		// at the same time.
		foreach (var marker in markers)
			load.OnTriggerEnter(marker);
		// The loop ends once loadTrailer removes itself from the tractor. Each pass runs one
		// Update and then moves the clock on one second, and one group appears per second.
		for (; load.GetComponent(typeof(loadTrailer)) != null; Time.Advance(1))
		{
			load.Update();
			Console.WriteLine(Time.timeSinceLevelLoad + " s: " + State(load));
		}
		// State still works here because it reads the fields of the removed component through the
		// reference held in load.
		Console.WriteLine("loadTrailer gone: " + State(load));
	}

	// What each scene shows, for the printed lines and the tests.
	public static string State(MainMenuTouch menu) => "policy " + menu.textHolder.activeSelf + ", menu " + menu.gameObject.activeSelf + ", level buttons " + menu.levelButtons.gameObject.activeSelf + ", logged in " + GameVars.isLoggedIn + ", socialSignIn " + PlayerPrefs.GetInt("socialSignIn");

	/// <summary>
	/// joint?. is used because the CharacterJoint may not exist before a hitch. In that case null
	/// is compared with the trailer's Rigidbody and prints False. midPoint must stay findable, or
	/// the .transform access throws.
	/// </summary>
	public static string State(attachTrailer hitch)
	{
		var view = (cameraRotation)hitch.mainCam.GetComponent(typeof(cameraRotation));
		var joint = (CharacterJoint)hitch.GetComponent(typeof(CharacterJoint));
		return "joint " + (joint?.connectedBody == hitch.trailerModel.rigidbody) + " at " + joint?.connectedAnchor.z + ", Support " + (GameObject.Find("Support") != null) + ", midPoint z " + GameObject.Find("midPoint").transform.localPosition.z + ", camera " + view.distance + " " + view.min + " " + view.max + ", audio " + (hitch.audio != null);
	}

	/// <summary>
	/// Counts how many of the four load groups are active, from 0 before loading to 4 when it is
	/// done.
	/// </summary>
	public static string State(loadTrailer load) => "switch " + load.ingame.switchEnabled + ", cameras " + load.ingame.headCamera.gameObject.activeSelf + " " + load.ingame.mainCamera.gameObject.activeSelf + " " + load.trailerCam.gameObject.activeSelf + ", brakes " + load.touchHandler.FrontRightWheel.brakeTorque + " " + load.touchHandler.FrontLeftWheel.brakeTorque + ", groups " + Array.FindAll(new[] { load.group1, load.group2, load.group3, load.group4 }, g => g.activeSelf).Length + ", loaded " + load.isTrailerLoaded;

	// A frame with a click at (x, y) of the 1280x800 layout, scaled to the screen.
	public static void Frame(MainMenuTouch menu, float x, float y)
	{
		// With a 1280x800 layout, (520, 685) maps to (780, 1027.5) on the 1920x1200 screen.
		// GUI.click stays set after this call, so any later OnGUI sees the same click until it is
		// replaced.
		GUI.click = new Vector3(x * Screen.width / menu.originalWidth, y * Screen.height / menu.originalHeight, 0);
		menu.OnGUI();
	}

	/// <summary>
	/// new GameObject adds itself to the current scene list, so objects built before the next
	/// LoadLevel are cleared with it.
	/// </summary>
	static T Add<T>(string name) where T : Component => (T)new GameObject(name).AddComponent(typeof(T));

	/// <summary>
	/// An inactive object is skipped by Find, and so are its children.
	/// </summary>
	static GameObject Hidden(string name)
	{
		var hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	public static MainMenuTouch Menu()
	{
		// LoadLevel clears the scene, the waiting routines and the clock. PlayerPrefs, GameVars,
		// GUI and Social.localUser are not reset and carry over from earlier scenes.
		Application.LoadLevel("menu");
		Screen.width = 1920;
		Screen.height = 1200;
		var menu = Add<MainMenuTouch>("menu");
		menu.textHolder = new GameObject("textHolder");
		menu.levelButtons = Hidden("levelButtons").transform;
		menu.startGameBtn = new Texture2D(200, 100);
		menu.rateGameBtn = new Texture2D(200, 100);
		menu.leaderBoardBtn = new Texture2D(100, 100);
		menu.gui = new GUIStyle();
		return menu;
	}

	public static destroyGuiText Countdown()
	{
		Application.LoadLevel("level");
		var count = Add<destroyGuiText>("label");
		// The label sits under "countdown" so the loop in Main can watch the parent object.
		count.transform.parent = new GameObject("countdown").transform;
		count.gameObject.AddComponent(typeof(GUIText));
		// The tests expect " (7)" at 3.4 s, and the label is gone between 9.9 s and 10.1 s.
		count.destroySeconds = 10;
		return count;
	}

	public static (attachTrailer, Collider) Hitch()
	{
		Application.LoadLevel("level");
		// The AudioSource is given a clip named "hitch", which is the name PlayOneShot prints.
		var hitch = Add<attachTrailer>("tractor");
		((AudioSource)hitch.gameObject.AddComponent(typeof(AudioSource))).clip = new AudioClip { name = "hitch" };
		hitch.mainCam = Add<Camera>("Main Camera");
		hitch.mainCam.gameObject.AddComponent(typeof(cameraRotation));
		new GameObject("Support");
		// The tests expect the joint's connectedAnchor.z to be -4 after hitching, the same as this
		// hook's z.
		new GameObject("TrailerHook").transform.position = new Vector3(0, 0, -4);
		// midPoint starts at z 2, and the tests expect -1.5 after the hitch. Support is expected
		// to be gone by then.
		new GameObject("midPoint").transform.localPosition = new Vector3(0, 0, 2);
		var trailer = Add<Collider>("trailer");
		// Only the "Trailer" tag hitches; the tests show that a "Wall" tag leaves isAttached
		// false.
		trailer.gameObject.tag = "Trailer";
		// The Rigidbody gives trailerModel.rigidbody a value, which is what State compares the
		// joint's connectedBody with.
		trailer.gameObject.AddComponent(typeof(Rigidbody));
		hitch.trailerModel = trailer.transform;
		return (hitch, trailer);
	}

	public static (loadTrailer, Collider[]) Loading()
	{
		Application.LoadLevel("level");
		var load = Add<loadTrailer>("tractor");
		load.ingame = Add<ingameGUI>("ingameGUI");
		load.ingame.headCamera = Add<Camera>("headCamera");
		load.ingame.mainCamera = Add<Camera>("mainCamera");
		// The trailer camera starts hidden, and the tests expect it to be the only active camera
		// during loading.
		load.trailerCam = (Camera)Hidden("trailerCamera").AddComponent(typeof(Camera));
		load.touchHandler = Add<touchInput>("touchInput");
		load.touchHandler.FrontRightWheel = Add<WheelCollider>("FrontRightWheel");
		load.touchHandler.FrontLeftWheel = Add<WheelCollider>("FrontLeftWheel");
		load.group1 = Hidden("group1");
		load.group2 = Hidden("group2");
		load.group3 = Hidden("group3");
		load.group4 = Hidden("group4");
		var markers = new Collider[4];
		// All four markers share one name and are told apart only by reference.
		for (int i = 0; i < 4; i++)
		{
			markers[i] = Add<Collider>("marker");
			markers[i].gameObject.tag = "ParkingTrigger";
		}
		return (load, markers);
	}
}
