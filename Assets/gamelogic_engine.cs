using UnityEngine;
using System.Collections;

public class gamelogic_engine : MonoBehaviour {
	
	public  static int show_fulladscounter=0;
	public static int full_ads_counter;
	public static GUISkin ads_skin;
	public static string AppID; 
	
	public Texture txt_bg;
	public Texture txt_back;
	public Texture txt_exit;
	public  Texture _txt_rateus;
	public Texture txt_exit_text;
	public Texture txt_icon;
	
	public  static bool isShare;
	public static bool is_menu;
	public static bool is_menu_close;
	public static int  _CheckSound;
	
	public static int fullAds_counter;
	public static int sticky_counter;
	bool is_sticky_pending;
	
	public static int _CkechSound;
	
	private string _interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
	public static bool is_active_menu;
	public static bool is_show_prompt;
	public static int is_show_sticky;
	
	bool is_alternate_ads;
	
	void Awake()
	{		
		
		// Keeps this object across scene loads, so the static ad counters and the exit prompt
		// survive the switch to "Game Menu".
		DontDestroyOnLoad(this);			
		// Each call gets the host activity again through the static "ctx" field. The using blocks
		// release the Java references when each block ends.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		using(AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("ctx"))
		{
			currentActivity.Call("setStickeez", 0);			
		}
		
		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		using(AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("ctx"))
		{
			currentActivity.Call("hideAds", false);			
		}
		
		
		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		using(AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("ctx"))
		{
			currentActivity.Call("IntializeIntertital");				
		}
		
		
			StartCoroutine("wait_ads_counter");
	}

	void Start()
	{	
		ads_skin = Resources.Load("New GUISkin") as GUISkin; 			
		
	 AppID			= "YOUR_APP_ID";
                                        
    using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
	using(AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("ctx"))
	{
		currentActivity.Call("set_AppId", AppID);
	}
				
					// On any launch where this key exists, skip straight to the menu scene.
					// Nothing in this class sets the key.
					if(PlayerPrefs.HasKey("FirstTimeEntry"))
					    {
						  Application.LoadLevel("Game Menu");		
						}
	}
	
	
	
	/// <summary>
	/// Clears saved data for championships 1 to 4. Each one has 7 icon ids, 7 name ids, 4 winner
	/// ids and an active-objects flag.
	/// </summary>
	void ResetChampionShip()
	{		
			if(PlayerPrefs.HasKey("UserAppearence"))
				{
					  PlayerPrefs.DeleteKey("UserAppearence");
				}	
		    
						// Presence of the first key is taken to mean all seven exist. Keys 2 to 7
						// are deleted only when key 1 is present.
						if(PlayerPrefs.HasKey("IconId_1_1"))
						 	{
							PlayerPrefs.DeleteKey("IconId_1_1");
							PlayerPrefs.DeleteKey("IconId_1_2");
							PlayerPrefs.DeleteKey("IconId_1_3");
							PlayerPrefs.DeleteKey("IconId_1_4");
							PlayerPrefs.DeleteKey("IconId_1_5");
							PlayerPrefs.DeleteKey("IconId_1_6");
							PlayerPrefs.DeleteKey("IconId_1_7");
							}
						
						// Same rule as the icon ids: slot 1 decides whether all seven name ids are
						// cleared.
						if(PlayerPrefs.HasKey("NameId_1_1"))
						 	{
							PlayerPrefs.DeleteKey("NameId_1_1");
							PlayerPrefs.DeleteKey("NameId_1_2");
							PlayerPrefs.DeleteKey("NameId_1_3");
							PlayerPrefs.DeleteKey("NameId_1_4");
							PlayerPrefs.DeleteKey("NameId_1_5");
							PlayerPrefs.DeleteKey("NameId_1_6");
							PlayerPrefs.DeleteKey("NameId_1_7");
							}
							
					    // Each winner slot is checked and deleted on its own, so a missing slot
					    // does not stop the others from being cleared.
					    if(PlayerPrefs.HasKey("WinnerId_1_1"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_1_1");
						}
						
						if(PlayerPrefs.HasKey("WinnerId_1_2"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_1_2");
						}
						if(PlayerPrefs.HasKey("WinnerId_1_3"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_1_3");
						}
						if(PlayerPrefs.HasKey("WinnerId_1_4"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_1_4");
						}
						
						if(PlayerPrefs.HasKey("ObjectsActive_T1"))
					    {
						  PlayerPrefs.DeleteKey("ObjectsActive_T1");
						}
					  // Championship 2
		    
						if(PlayerPrefs.HasKey("IconId_2_1"))
						 	{
							PlayerPrefs.DeleteKey("IconId_2_1");
							PlayerPrefs.DeleteKey("IconId_2_2");
							PlayerPrefs.DeleteKey("IconId_2_3");
							PlayerPrefs.DeleteKey("IconId_2_4");
							PlayerPrefs.DeleteKey("IconId_2_5");
							PlayerPrefs.DeleteKey("IconId_2_6");
							PlayerPrefs.DeleteKey("IconId_2_7");
							}
						
						if(PlayerPrefs.HasKey("NameId_2_1"))
						 	{
							PlayerPrefs.DeleteKey("NameId_2_1");
							PlayerPrefs.DeleteKey("NameId_2_2");
							PlayerPrefs.DeleteKey("NameId_2_3");
							PlayerPrefs.DeleteKey("NameId_2_4");
							PlayerPrefs.DeleteKey("NameId_2_5");
							PlayerPrefs.DeleteKey("NameId_2_6");
							PlayerPrefs.DeleteKey("NameId_2_7");
							}
							
					    if(PlayerPrefs.HasKey("WinnerId_2_1"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_2_1");
						}
						
						if(PlayerPrefs.HasKey("WinnerId_2_2"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_2_2");
						}
						if(PlayerPrefs.HasKey("WinnerId_2_3"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_2_3");
						}
						if(PlayerPrefs.HasKey("WinnerId_2_4"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_2_4");
						}
						
						if(PlayerPrefs.HasKey("ObjectsActive_T2"))
					    {
						  PlayerPrefs.DeleteKey("ObjectsActive_T2");
						}
				
				//Championship 3
		    
						if(PlayerPrefs.HasKey("IconId_3_1"))
						 	{
							PlayerPrefs.DeleteKey("IconId_3_1");
							PlayerPrefs.DeleteKey("IconId_3_2");
							PlayerPrefs.DeleteKey("IconId_3_3");
							PlayerPrefs.DeleteKey("IconId_3_4");
							PlayerPrefs.DeleteKey("IconId_3_5");
							PlayerPrefs.DeleteKey("IconId_3_6");
							PlayerPrefs.DeleteKey("IconId_3_7");
							}
						
						if(PlayerPrefs.HasKey("NameId_3_1"))
						 	{
							PlayerPrefs.DeleteKey("NameId_3_1");
							PlayerPrefs.DeleteKey("NameId_3_2");
							PlayerPrefs.DeleteKey("NameId_3_3");
							PlayerPrefs.DeleteKey("NameId_3_4");
							PlayerPrefs.DeleteKey("NameId_3_5");
							PlayerPrefs.DeleteKey("NameId_3_6");
							PlayerPrefs.DeleteKey("NameId_3_7");
							}
							
					    if(PlayerPrefs.HasKey("WinnerId_3_1"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_3_1");
						}
						
						if(PlayerPrefs.HasKey("WinnerId_3_2"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_3_2");
						}
						if(PlayerPrefs.HasKey("WinnerId_3_3"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_3_3");
						}
						if(PlayerPrefs.HasKey("WinnerId_3_4"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_3_4");
						}
						
						if(PlayerPrefs.HasKey("ObjectsActive_T3"))
					    {
						  PlayerPrefs.DeleteKey("ObjectsActive_T3");
						}
				
				//Championship 4
		    
						if(PlayerPrefs.HasKey("IconId_4_1"))
						 	{
							PlayerPrefs.DeleteKey("IconId_4_1");
							PlayerPrefs.DeleteKey("IconId_4_2");
							PlayerPrefs.DeleteKey("IconId_4_3");
							PlayerPrefs.DeleteKey("IconId_4_4");
							PlayerPrefs.DeleteKey("IconId_4_5");
							PlayerPrefs.DeleteKey("IconId_4_6");
							PlayerPrefs.DeleteKey("IconId_4_7");
							}
						
						if(PlayerPrefs.HasKey("NameId_4_1"))
						 	{
							PlayerPrefs.DeleteKey("NameId_4_1");
							PlayerPrefs.DeleteKey("NameId_4_2");
							PlayerPrefs.DeleteKey("NameId_4_3");
							PlayerPrefs.DeleteKey("NameId_4_4");
							PlayerPrefs.DeleteKey("NameId_4_5");
							PlayerPrefs.DeleteKey("NameId_4_6");
							PlayerPrefs.DeleteKey("NameId_4_7");
							}
							
					    if(PlayerPrefs.HasKey("WinnerId_4_1"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_4_1");
						}
						
						if(PlayerPrefs.HasKey("WinnerId_4_2"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_4_2");
						}
						if(PlayerPrefs.HasKey("WinnerId_4_3"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_4_3");
						}
						if(PlayerPrefs.HasKey("WinnerId_4_4"))
					    {
						  PlayerPrefs.DeleteKey("WinnerId_4_4");
						}
						
						if(PlayerPrefs.HasKey("ObjectsActive_T4"))
					    {
						  PlayerPrefs.DeleteKey("ObjectsActive_T4");
						}
				
				
				
	}
	void Update()
	{
		if(PlayerPrefs.HasKey("Sound"))
		{
			// Sound is muted only when the saved setting is 0 and the static override is also 0.
			// If either is nonzero, volume is 0.2. With no saved key, the volume is left
			// unchanged.
			if(0==PlayerPrefs.GetInt("Sound") && _CkechSound ==0)
			{
				audio.volume = 0;
			}
			else
			{
				audio.volume = 0.2f;
			}
		}		
				

		// Shows a full-screen ad once the action counter reaches the interval from the Android
		// host. An interval of 0 means it has not been fetched yet, so no ad is shown. Example:
		// with an interval of 3, the third counted action shows an ad and the counter goes back to
		// 0.
		if(show_fulladscounter ==full_ads_counter && full_ads_counter !=0){
			// Set before the counter is reset, so the check below can tell that an ad has just
			// been shown.
			is_sticky_pending =true;
			show_fulladscounter =0;
			showfullAds();
		}
		// is_sticky_pending is set only when a full-screen ad was just shown. So the sticky ad is
		// shown once, on the first counted action after that ad, and not on every frame.
		if(show_fulladscounter ==1 && is_sticky_pending){
			is_sticky_pending =false;
			using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			using(AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("ctx"))
			{
				currentActivity.Call("showStickeez");
			}
		}
	
	}
	
	void OnGUI()
	{

			if(is_show_prompt)
			{
				prompt_cp();
			}
	}
	

	
	/// <summary>
	/// Full-screen exit prompt drawn on an 800x480 reference layout. Every rect is scaled to the
	/// current screen size. Example: on a 1600x960 screen the exit button starts at x=19, y=660.
	/// </summary>
	void prompt_cp()
	{
		GUI.skin = ads_skin;	
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), txt_bg);
		
		
		// These two buttons are only decoration. Their click results are ignored.
		GUI.Button(new Rect(Screen.width  *170f/800,Screen.height*10f/480,Screen.width  *460f/800,Screen.height*60f/480),txt_exit_text);
		GUI.Button(new Rect(Screen.width  *250f/800,Screen.height  *60f/480,Screen.width  *300f/800,Screen.height  *300f/480),txt_icon);

		
		if(GUI.Button(new Rect(Screen.width  *9.5f/800,Screen.height*330f/480,Screen.width  *247f/800,Screen.height*82f/480),txt_exit))
		{
			using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			using(AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("ctx"))
			{
				currentActivity.Call("exit_Activity");
			}
			
		}
		
		if(GUI.Button(new Rect(Screen.width  *276.5f/800,Screen.height  *330f/480,Screen.width  *247f/800,Screen.height  *82f/480),_txt_rateus))
		{	
			Application.OpenURL("https://play.google.com/store/apps/details?id=actiongames.casual.ftb");
		}
		
		if(GUI.Button(new Rect(Screen.width  *543.5f/800,Screen.height*330f/480,Screen.width  *247f/800,Screen.height*82f/480),txt_back))
		{
			// The back button hides the prompt and turns the menu back on.
			is_show_prompt=false;
				is_active_menu=true;
		}

		// Resets the skin so that GUI code drawn afterwards does not take on the ad skin.
		GUI.skin = null;
	}


	/// <summary>
	/// Asks the Android host for the ad interval and the sticky flag one second after start. It
	/// polls again every second while the interval is still 0, so the full-screen ad check above
	/// stays off until a nonzero value comes back.
	/// </summary>
	IEnumerator wait_ads_counter()
	{   
		yield return new WaitForSeconds(1);
		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		using(AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("ctx"))
		{
			gamelogic_engine.full_ads_counter =currentActivity.Call<int>("getInterval");
		}
		
		
		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		using(AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("ctx"))
		{
			gamelogic_engine.is_show_sticky =currentActivity.Call<int>("getStickyShow");
		}
		
				   
		// A 0 from the host starts a new run of this coroutine after this one ends. The retries
		// have no limit, so polling goes on for as long as the host keeps returning 0.
		if(gamelogic_engine.full_ads_counter ==0)
		{
			StartCoroutine("wait_ads_counter");
		}
	}
	
	void showfullAds()
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		using(AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("ctx"))
		{
			currentActivity.Call("loadInterstital",is_alternate_ads);
		
			// Flips the flag after every request, so the host receives true and false in turn on
			// successive full-screen ads.
			is_alternate_ads=!is_alternate_ads;
		}
				
	}
	
	



}
