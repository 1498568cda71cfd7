using UnityEngine;
using System;
using UnityEngine.Advertisements;

[Serializable]
public class MainMenuTouch : MonoBehaviour
{
	public Texture2D startGameBtn;
	public Texture2D rateGameBtn;
	public Texture2D signInBtn;

	public Transform levelButtons;
	public Texture2D leaderBoardBtn;

	public GUIStyle gui;
	public GameObject textHolder;
	private bool showInterface;
    public float originalWidth = 1280;
    public float originalHeight = 800;
    private Vector3 scale;
    // Use this for initialization
    public void  Start (){
	    // If they have agreed to the policy on first run then start behaving
	    // normally
	    if(PlayerPrefs.GetInt("acceptPolicy") == 1)
	    {
	    	// A missing key reads 0, so a first run skips this block and waits for acceptPolicy.
	    	textHolder.SetActive(false);
			showInterface = true;
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);

			// Activate google play services
            
			GooglePlayGames.PlayGamesPlatform.Activate();
			    
        }
			
    }
    
    // Called when the player agrees to the policy
    public void acceptPolicy()
    {
    	PlayerPrefs.SetInt("acceptPolicy", 1);
    	textHolder.SetActive(false);
		showInterface = true;
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
		
		// Activate google play services
			GooglePlayGames.PlayGamesPlatform.Activate();
			if(PlayerPrefs.GetInt("socialSignIn") == 0) //Ensure we don't sign them in automatically if they have to do it manually
				Social.localUser.Authenticate(OnAutoFirstTime);
    }
    
    public void leanMorePolicy()
    {
    	Application.OpenURL("http://www.studio-games.example/privacy-policy.html");
    }
 
    public void OnGUI ()
	{
        // The buttons are laid out on a 1280x800 canvas. A 1920x1200 screen gives a scale of 1.5
        // on both axes, so x=660 lands at 990 pixels. Other aspect ratios stretch the buttons
        // unevenly.
        scale.x = Screen.width/originalWidth; // calculate hor scale
        scale.y = Screen.height/originalHeight; // calculate vert scale
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if(showInterface)
		{
		   // This button's right edge sits at 620 and Rate's left edge at 660, leaving a 40-unit
		   // gap centred on x=640.
		   if (GUI.Button (new Rect (640-startGameBtn.width-20,635,startGameBtn.width,startGameBtn.height), startGameBtn, gui))
		   {
				// Deactivating this object also stops its OnGUI, handing the screen to the level
				// buttons.
				gameObject.SetActive(false);
				levelButtons.gameObject.SetActive(true);
		   }
		   
		   if (GUI.Button (new Rect (660,635,rateGameBtn.width,rateGameBtn.height), rateGameBtn, gui))
		      Application.OpenURL ("market://details?id=" + "com.example.tractorsim3dforestry");
		   
		   
		   if(GUI.Button (new Rect(10,10,leaderBoardBtn.width,leaderBoardBtn.height), leaderBoardBtn, gui))
		   {
		   		if(!GameVars.isLoggedIn)
					Social.localUser.Authenticate(OnAuthCB);  // if not logged in then authenticate
		   		else
		   			Social.ShowLeaderboardUI(); //show the leaderboard UI if they are logged in already
		   }
		
		}
		
        // Restored even when the interface is hidden, so other OnGUI drawing isn't scaled.
        GUI.matrix = svMat; // restore matrix
	}
	
	public void OnAuthCB(bool result) {
       if (result)
        {
			GameVars.isLoggedIn = true;
			PlayerPrefs.SetInt("socialSignIn", 0);
		}
        else
        {
			GameVars.isLoggedIn = false;
			PlayerPrefs.SetInt("socialSignIn", 1);
		}
   }
   
   /// <summary>
   /// Unlike OnAuthCB, a failure here leaves isLoggedIn unchanged. Storing 1 stops later automatic
   /// sign-in attempts.
   /// </summary>
   public void OnAutoFirstTime(bool result) {
       if (result)
        {
			GameVars.isLoggedIn = true;
			PlayerPrefs.SetInt("socialSignIn", 0);
		}
        else
        {
			PlayerPrefs.SetInt("socialSignIn", 1);
		}
   }
   
}
