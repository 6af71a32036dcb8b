/*
 * Draws a three-screen menu with Unity's immediate-mode GUI: main menu, battlefield (mode)
 * selection, and a level grid spread over three pages. Static flags pick which screen OnGUI draws,
 * and pageNo picks which battlefield page is shown. Start computes every button rectangle from the
 * screen size once and requests ads, using static guards so repeat loads of the scene do not
 * request them again. At the top of each OnGUI pass, HoverControl swaps each drawn button
 * rectangle between its normal and enlarged form. Choosing an unlocked level stores a number in
 * selectedLevel and loads build scene 1; locks come from PlayerPrefs flags.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class MenuController : MonoBehaviour {
	
	/// <summary>
	/// Because the screen flags are static, they keep their values when the menu scene is loaded
	/// again. For example, after a level is started from the grid, isLevelSelection is still true
	/// on return.
	/// </summary>
	public static bool isMainMenu = true;
	public GUISkin ButtonSkin;
    public static bool isLevelSelection;      
    public static bool isModeSelection ;
	/// <summary>
	/// Current battlefield page: 1 Ground, 2 Vehicle, 3 Heli. Both the header and the mission
	/// branches in OnGUI test for exactly these values.
	/// </summary>
	public static int pageNo=1;
	
	/// <summary>
	/// Each button has three Rects: the one OnGUI draws and hit-tests, plus Normal and Hover
	/// templates. HoverControl copies one of the templates into the drawn Rect on every pass.
	/// </summary>
	private Rect playRect, playRectNormal, playRectHover;
	private Rect rateRect, rateRectNormal, rateRectHover;
	private Rect moreRect, moreRectNormal, moreRectHover;
	private Rect aboutRect, aboutRectNormal, aboutRectHover;	
	private Rect backRect, backRectNormal, backRectHover;
	private Rect nextRect, nextRectNormal, nextRectHover;
	
	private Rect mission1Rect, mission1Normal, mission1Hover;
	private Rect mission2Rect, mission2Normal, mission2Hover;
	private Rect mission3Rect, mission3Normal, mission3Hover;
	private Rect mission4Rect, mission4Normal, mission4Hover;
	private Rect mission5Rect, mission5Normal, mission5Hover;
	private Rect mission6Rect, mission6Normal, mission6Hover;
	
	private Rect backStyleRect, backStyleRectNormal, backStyleRectHover;
	
	private Rect GroundRect, GroundRectNormal,GroundRectHover;
	private Rect VehicleRect,VehicleRectNormal,VehicleRectHover;
	private Rect HeliRect,HeliRectNormal,HeliRectHover;
	
	/// <summary>
	/// The size and colour of this style are rewritten on every mode-selection pass, so values set
	/// in the Inspector for them are overridden.
	/// </summary>
	public GUIStyle fontStyle;
	private int currentLevel=1;
	/// <summary>
	/// Static guard so the display ad is requested once per run rather than on every load of this
	/// scene.
	/// </summary>
	private static bool IsMenuAd=false;
	private static bool IsLevelsAd=false;
	public GameObject AdIntretital;
	public static BannerView bannerView;
	/// <summary>
	/// Set just before build scene 1 is loaded. The Ground page uses 2–5, Vehicle 6–9 and Heli
	/// 10–13.
	/// </summary>
	public static int selectedLevel;
	// Use this for initialization
	void Start () {
	// IsMenuAd is set after the request, so any later Start skips this block.
	if(IsMenuAd == false)
        {
			loadDisplayAd();
			IsMenuAd = true;
		}
		
		// The Normal and Hover templates must exist before the first OnGUI pass copies them. They
		// are sized from the screen only here.
		ButtonSizeSetting ();
		// The banner is created once; it stays up across reloads of the menu scene.
		if(bannerView == null)
			loadAdmobBanner();
		
	}
		    
	/// <summary>
	/// Builds a standard-size banner anchored at the bottom, sends an empty ad request and shows
	/// it. Because the result is stored in the static field, Start's null check stops a second
	/// banner from being created.
	/// </summary>
	void loadAdmobBanner()
    {	

		string _unitId="YOUR_ADMOB_BANNER_UNIT_ID";

		bannerView = new BannerView(_unitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.Show();
        bannerView.Show();
    }
	
	private void onModuleFailedEvent() {
		loadDisplayAd();
	}
	
	/// <summary>
	/// The section must be configured through initAdWithSectionId before loadAd is called, so these
	/// two calls keep this order.
	/// </summary>
	private void loadDisplayAd() {
		AdController.initAdWithSectionId("YOUR_AD_SECTION_ID", 
		                                 AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}
	
	// Update is called once per frame
	void Update () {
		// While a scene load is in progress, Loading runs once per frame.
		if(Application.isLoadingLevel)
			Loading ();
	}	
	
	/// <summary>
	/// Unity may call OnGUI several times per frame, once per GUI event, so HoverControl runs first
	/// on each pass. The three screen blocks are separate ifs, not else-ifs, so a flag set by a
	/// button can make a later block draw in the same pass. For example, pressing a mode button
	/// also draws the level grid right away.
	/// </summary>
	void OnGUI(){
		HoverControl ();
	
		if(isMainMenu)
		{
		// The full-screen background label is drawn before the buttons so they render on top of
		// it.
		GUI.Label(new Rect (0, 0, Screen.width, Screen.height), string.Empty, ButtonSkin.customStyles[11]); 
			if(GUI.Button(playRect, string.Empty, ButtonSkin.customStyles[0] ))
			  {
				isMainMenu = false;
				isModeSelection = true;
				// Audio stays paused on every screen after this. Only the back button on the first
				// level page sets it back to false.
				AudioListener.pause = true;
			  }
			if(GUI.Button(rateRect, string.Empty, ButtonSkin.customStyles[1] ))
			  {
				// Opens the store listing through the Android market URI scheme.
				Application.OpenURL("market://details?id=com.bradevo.marinetroopattack");
			  }
			if(GUI.Button(moreRect, string.Empty, ButtonSkin.customStyles[2] ))
			  {
				Application.OpenURL("https://play.google.com/store/apps/developer?id=NorlaRen");
			  }
			if(GUI.Button(aboutRect, string.Empty, ButtonSkin.customStyles[3] ))
			  {
			  }				 	
	     }

     if (isModeSelection)
		{
		GUI.Label(new Rect (0, 0, Screen.width, Screen.height), string.Empty, ButtonSkin.customStyles[19]);
       	// For a 1280-pixel-wide screen, the title is (int)76.8 = 76 px and the mode labels are
       	// (int)57.6 = 57 px.
       	fontStyle.fontSize=(int)(Screen.width*0.06f);
		fontStyle.normal.textColor=Color.yellow;
		ButtonSkin.customStyles[22].fontSize=(int)(Screen.width*0.045f);
		GUI.Label(new Rect (Screen.width*0.25f,Screen.width*0.01f, Screen.width, Screen.height), "Select Battlefield",fontStyle); 
		// Each mode button sets its page first, then swaps the flags, so the level block below
		// reads the new pageNo.
		if(GUI.Button(GroundRect, "Ground", ButtonSkin.customStyles[22] ))
			  {
				pageNo=1;
				isLevelSelection = true;
               	isModeSelection = false;				
			  }
		if(GUI.Button(VehicleRect, "Vehicle", ButtonSkin.customStyles[22]))
			  {
				pageNo=2;
				isLevelSelection = true;
               	isModeSelection = false;	
			  }
		if(GUI.Button(HeliRect, "Heli", ButtonSkin.customStyles[22]))
			  {
				pageNo=3;
				isLevelSelection = true;
               	isModeSelection = false;
			  }
		// Returns to the main menu without unpausing audio.
		if(GUI.Button(backStyleRect, string.Empty, ButtonSkin.customStyles[28] ))
			  {
				isMainMenu = true;
				isModeSelection = false;
			  }
		
		}

	    if (isLevelSelection)
		{	
		GUI.Label(new Rect (0, 0, Screen.width, Screen.height), string.Empty, ButtonSkin.customStyles[19]);
                       
		// When pageNo is outside 1–3, no header is drawn here, and the mission branches below are
		// skipped too.
		if(pageNo==1)
		GUI.Label(new Rect (Screen.width*0.02f, Screen.height*0.02f, Screen.width*0.96f, Screen.width*0.12f), "Ground Mode", ButtonSkin.customStyles[20]); 
		else if(pageNo==2)
		GUI.Label(new Rect (Screen.width*0.02f, Screen.height*0.02f, Screen.width*0.96f, Screen.width*0.12f), "Vehicle Mode", ButtonSkin.customStyles[20]);  
		else if(pageNo==3)
		GUI.Label(new Rect (Screen.width*0.02f, Screen.height*0.02f, Screen.width*0.96f, Screen.width*0.12f), "Heli Mode", ButtonSkin.customStyles[20]);  
		
		GUI.Label(new Rect (Screen.width*0.02f, Screen.height*0.84f, Screen.width*0.96f, Screen.width*0.10f), "Complete First Level to Unlock Next", ButtonSkin.customStyles[21]); 
		
		// On page 1 this leaves for mode selection and unpauses audio. On pages 2 and 3 it steps
		// back one page. The page-1 branch does not change pageNo, so the following if/else-if
		// cannot step back a second time in the same click.
		if(GUI.Button(backRect, string.Empty, ButtonSkin.customStyles[23] ))
			  {
				if(pageNo==1)
				{
				isModeSelection = true;
               	isLevelSelection = false;
				AudioListener.pause = false;
				}
				if(pageNo==2)
				pageNo=1;
				else if(pageNo==3)
				pageNo=2;
				
			  }
		// Advances 1→2→3 and stops at 3. Together with back, this makes the pages a linear
		// sequence whichever mode was chosen.
		if(GUI.Button(nextRect, string.Empty, ButtonSkin.customStyles[24] ))
			  {
				if(pageNo==1)
				pageNo=2;
				else if(pageNo==2)
				pageNo=3;
			  }    

      // On every page the first mission is ungated, so it can always be started.
      if(pageNo==1)		
	   {	
		// level 1
		if(GUI.Button(mission1Rect, string.Empty, ButtonSkin.customStyles[12] ))
			  {	
				 // Scene 1 is loaded by build index, so every mission loads that same scene and
				 // differs only in selectedLevel.
				 selectedLevel = 2;
				 Application.LoadLevel(1);        
			  }  
	
		// level 2
		  if(GUI.Button(mission2Rect, string.Empty, ButtonSkin.customStyles[13] )&& PlayerPrefs.GetInt("level2",0) ==1)
			  {
				selectedLevel = 3;
				Application.LoadLevel(1);        
			  }
		  // GetInt returns 0 when the key is absent, so a fresh install shows the lock overlay. A
		  // stored value other than 0 or 1 would neither unlock the button nor draw the overlay.
		  if (PlayerPrefs.GetInt("level2",0) ==0 )
		    GUI.Label (mission2Rect,string.Empty, ButtonSkin.customStyles[25]);
        // level 3
		  if(GUI.Button(mission3Rect, string.Empty, ButtonSkin.customStyles[16] )&& PlayerPrefs.GetInt("level3",0) ==1)
			  {
				// Needs "level3", which matches the previous mission's selectedLevel of 3.
				selectedLevel = 4;
				Application.LoadLevel(1);    
			  }
		 if (PlayerPrefs.GetInt("level3",0) ==0 )
		    GUI.Label (mission3Rect,string.Empty, ButtonSkin.customStyles[25]);

        //level 4
		   if(GUI.Button(mission4Rect, string.Empty, ButtonSkin.customStyles[15] )&& PlayerPrefs.GetInt("level4",0) ==1)
			  {
				selectedLevel = 5;
				Application.LoadLevel(1);         
			  }
		  if (PlayerPrefs.GetInt("level4",0) ==0 )
		    GUI.Label (mission4Rect,string.Empty, ButtonSkin.customStyles[25]);
         //level 5
		  if(GUI.Button(mission5Rect, string.Empty, ButtonSkin.customStyles[16] ))
			  {
			   
			  }
		    GUI.Label (mission5Rect,string.Empty, ButtonSkin.customStyles[25]);
         //level 6
		  if(GUI.Button(mission6Rect, string.Empty, ButtonSkin.customStyles[17] ))
			  {
			
			  }
		    GUI.Label (mission6Rect,string.Empty, ButtonSkin.customStyles[25]);
		}
	 else if(pageNo==2)
	   {	
	    //level 1
		if(GUI.Button(mission1Rect, string.Empty, ButtonSkin.customStyles[26] ))
			  {
				// selectedLevel 6 comes right after the Ground page's last value, 5.
				selectedLevel = 6;
				Application.LoadLevel(1);        
			  } 
		//level 2
		 if(GUI.Button(mission2Rect, string.Empty, ButtonSkin.customStyles[27] ) && PlayerPrefs.GetInt("level6",0) ==1)
			  {
				selectedLevel = 7;
				Application.LoadLevel(1);        
			  }
		 if (PlayerPrefs.GetInt("level6",0) ==0 )
		   GUI.Label (mission2Rect,string.Empty, ButtonSkin.customStyles[25]);
		//level 3
		 if(GUI.Button(mission3Rect, string.Empty, ButtonSkin.customStyles[13] )&& PlayerPrefs.GetInt("level7",0) ==1)
			  {
				selectedLevel = 8;
				Application.LoadLevel(1);        
			  }
   	     if (PlayerPrefs.GetInt("level7",0) ==0 )
			 GUI.Label (mission3Rect,string.Empty, ButtonSkin.customStyles[25]);
		//level 4
		 if(GUI.Button(mission4Rect, string.Empty, ButtonSkin.customStyles[16] )&& PlayerPrefs.GetInt("level8",0) ==1)
			  {
				selectedLevel = 9;
				Application.LoadLevel(1);         
			  }	
		if (PlayerPrefs.GetInt("level8",0) ==0 )
		 GUI.Label (mission4Rect,string.Empty, ButtonSkin.customStyles[25]);
		//level 5
		 if(GUI.Button(mission5Rect, string.Empty, ButtonSkin.customStyles[12] ))
			  {
							 
			  }
   	     GUI.Label (mission5Rect,string.Empty, ButtonSkin.customStyles[25]);
		//level 6
		 if(GUI.Button(mission6Rect, string.Empty, ButtonSkin.customStyles[14] ))
			  {
							 
			  }
		  GUI.Label (mission6Rect,string.Empty, ButtonSkin.customStyles[25]);
	    } 
		 else if(pageNo==3)
	     {	
	    //level 1
		if(GUI.Button(mission1Rect, string.Empty, ButtonSkin.customStyles[14] ))
			  {
				selectedLevel = 10;
				Application.LoadLevel(1);        
			  } 
		//level 2
		 if(GUI.Button(mission2Rect, string.Empty, ButtonSkin.customStyles[26] )&& PlayerPrefs.GetInt("level10",0)==1)
			  {
				selectedLevel = 11;
				Application.LoadLevel(1);        
			  }
		 if (PlayerPrefs.GetInt("level10",0) ==0 )
		   GUI.Label (mission2Rect,string.Empty, ButtonSkin.customStyles[25]);
		//level 3
		 if(GUI.Button(mission3Rect, string.Empty, ButtonSkin.customStyles[27] )&& PlayerPrefs.GetInt("level11",0)==1)
			  {
				selectedLevel = 12;
				Application.LoadLevel(1);        
			  }
   	     if (PlayerPrefs.GetInt("level11",0) ==0 )
			 GUI.Label (mission3Rect,string.Empty, ButtonSkin.customStyles[25]);
		//level 4
		 if(GUI.Button(mission4Rect, string.Empty, ButtonSkin.customStyles[13] )&& PlayerPrefs.GetInt("level12",0) ==1)
			  {
				selectedLevel = 13;
				Application.LoadLevel(1);         
			  }	
		if (PlayerPrefs.GetInt("level12",0) ==0 )
		 GUI.Label (mission4Rect,string.Empty, ButtonSkin.customStyles[25]);
		//level 5
		 if(GUI.Button(mission5Rect, string.Empty, ButtonSkin.customStyles[16] ))
			  {
			  }
   	     GUI.Label (mission5Rect,string.Empty, ButtonSkin.customStyles[25]);
		//level 6
		 if(GUI.Button(mission6Rect, string.Empty, ButtonSkin.customStyles[12] ))
			  {
							 
			  }
		  GUI.Label (mission6Rect,string.Empty, ButtonSkin.customStyles[25]);
	    }

	  }
	}
	
	/// <summary>
	/// Every measure is a fraction of the screen size. Heights use Screen.width so buttons keep
	/// their shape on any aspect ratio. A hover Rect is the normal one moved up and left by about
	/// 1% and made about 1% larger. At 1280×720, playRectNormal is (998.4, 331.2, 243.2, 89.6) and
	/// playRectHover is (985.6, 324, 256, 102.4).
	/// </summary>
	void ButtonSizeSetting()
	{
		// Main Menu Buttons
		playRectNormal = new Rect(Screen.width*0.78f, Screen.height*0.46f, Screen.width*0.19f, Screen.width*0.07f);
		playRectHover = new Rect(Screen.width*0.77f, Screen.height*0.45f, Screen.width*0.2f, Screen.width*0.08f);
		
		rateRectNormal = new Rect(Screen.width*0.78f, Screen.height*0.59f, Screen.width*0.19f, Screen.width*0.07f);
		rateRectHover = new Rect(Screen.width*0.77f, Screen.height*0.58f, Screen.width*0.2f, Screen.width*0.08f);
		
		moreRectNormal = new Rect(Screen.width*0.78f, Screen.height*0.72f, Screen.width*0.19f, Screen.width*0.07f);
		moreRectHover = new Rect(Screen.width*0.77f, Screen.height*0.71f, Screen.width*0.2f, Screen.width*0.07f);
		
		aboutRectNormal = new Rect(Screen.width*0.78f, Screen.height*0.85f, Screen.width*0.19f, Screen.width*0.07f);
		aboutRectHover = new Rect(Screen.width*0.77f, Screen.height*0.84f, Screen.width*0.2f, Screen.width*0.07f);
		
		// back Next buttons
		backRectNormal = new Rect(Screen.width*0.01f, Screen.height*0.43f, Screen.width*0.07f, Screen.width*0.07f);
		backRectHover = new Rect(Screen.width*0.00f, Screen.height*0.42f, Screen.width*0.08f, Screen.width*0.08f);
		
		nextRectNormal = new Rect(Screen.width*0.93f, Screen.height*0.43f, Screen.width*0.07f, Screen.width*0.07f);
		nextRectHover = new Rect(Screen.width*0.92f, Screen.height*0.42f, Screen.width*0.08f, Screen.width*0.08f);
	
	
		// Level Selection Buttons
		mission1Normal = new Rect(Screen.width*0.09f, Screen.height*0.18f, Screen.width*0.3f, Screen.width*0.2f);
		mission1Hover = new Rect(Screen.width*0.08f, Screen.height*0.17f, Screen.width*0.31f, Screen.width*0.21f);
		
		mission2Normal = new Rect(Screen.width*0.37f, Screen.height*0.18f, Screen.width*0.3f, Screen.width*0.2f);
		mission2Hover = new Rect(Screen.width*0.36f, Screen.height*0.17f, Screen.width*0.31f, Screen.width*0.21f);
		
		mission3Normal = new Rect(Screen.width*0.64f, Screen.height*0.18f, Screen.width*0.3f, Screen.width*0.2f);
		mission3Hover = new Rect(Screen.width*0.63f, Screen.height*0.17f, Screen.width*0.31f, Screen.width*0.21f);
		
		mission4Normal = new Rect(Screen.width*0.09f, Screen.height*0.51f, Screen.width*0.3f, Screen.width*0.2f);
		mission4Hover = new Rect(Screen.width*0.08f, Screen.height*0.50f, Screen.width*0.31f, Screen.width*0.21f);
		
		mission5Normal = new Rect(Screen.width*0.37f, Screen.height*0.51f, Screen.width*0.3f, Screen.width*0.2f);
		mission5Hover = new Rect(Screen.width*0.36f, Screen.height*0.50f, Screen.width*0.31f, Screen.width*0.21f);
		
		mission6Normal = new Rect(Screen.width*0.64f, Screen.height*0.51f, Screen.width*0.3f, Screen.width*0.2f);
		mission6Hover = new Rect(Screen.width*0.63f, Screen.height*0.50f, Screen.width*0.31f, Screen.width*0.21f);
	
		  //back style buttons
		backStyleRectNormal = new Rect(Screen.width*0.01f, Screen.height*0.83f, Screen.width*0.15f, Screen.width*0.08f);
		backStyleRectHover = new Rect(Screen.width*0.00f, Screen.height*0.82f, Screen.width*0.16f, Screen.width*0.09f);		
		
			//Mode Selection Buttons
		GroundRectNormal = new Rect(Screen.width*0.17f, Screen.height*0.18f, Screen.width*0.25f, Screen.width*0.25f);
		GroundRectHover = new Rect(Screen.width*0.16f, Screen.height*0.17f, Screen.width*0.26f, Screen.width*0.26f);
		
		VehicleRectNormal = new Rect(Screen.width*0.53f, Screen.height*0.18f, Screen.width*0.25f, Screen.width*0.25f);
		VehicleRectHover = new Rect(Screen.width*0.52f, Screen.height*0.17f, Screen.width*0.26f, Screen.width*0.26f);
		
		HeliRectNormal = new Rect(Screen.width*0.35f, Screen.height*0.50f, Screen.width*0.25f, Screen.width*0.25f);
		HeliRectHover = new Rect(Screen.width*0.34f, Screen.height*0.49f, Screen.width*0.26f, Screen.width*0.26f);
	}

	/// <summary>
	/// Input.mousePosition has its origin at the bottom-left, while GUI Rects use the top-left, so
	/// y is flipped. At a height of 720, a pointer at y 700 becomes GUI y 20.
	/// </summary>
	void HoverControl()
	{	
		Vector2 mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		
		// For buttons tested by touch, a touch inside the current Rect enlarges it, and no touches
		// restores the normal Rect. A touch outside leaves the Rect unchanged. The test uses the
		// currently drawn Rect, so once a button is enlarged, its larger area is what gets tested
		// next time.
		if(playRect.Contains(mousePos) && Input.touchCount>0)
			playRect = playRectHover;
		else if(Input.touchCount <=0)
			playRect = playRectNormal;
		
		if(rateRect.Contains(mousePos) && Input.touchCount>0)
			rateRect = rateRectHover;
		else if(Input.touchCount <= 0)
			rateRect = rateRectNormal;
			
		if(moreRect.Contains(mousePos) && Input.touchCount>0)
			moreRect = moreRectHover;
		else if(Input.touchCount <= 0)
			moreRect = moreRectNormal;
			
		if(aboutRect.Contains(mousePos) && Input.touchCount>0)
			aboutRect = aboutRectHover;
		else if(Input.touchCount <= 0)
			aboutRect = aboutRectNormal;
					
		if(backRect.Contains(mousePos) && Input.touchCount>0)
			backRect = backRectHover;
		else if(Input.touchCount <= 0)
			backRect = backRectNormal;
			
		// This button and the mode and back-style buttons use mouse button 0 instead. They return
		// to normal whenever the button is not held inside them.
		if(nextRect.Contains(mousePos) && Input.GetMouseButton(0))
			nextRect = nextRectHover;
		else 
			nextRect = nextRectNormal;
			
		if(mission1Rect.Contains(mousePos) && Input.touchCount>0)
			mission1Rect = mission1Hover;
		else if(Input.touchCount <= 0)
			mission1Rect = mission1Normal;
			
		if(mission2Rect.Contains(mousePos) && Input.touchCount>0)
			mission2Rect = mission2Hover;
		else if(Input.touchCount <= 0)
			mission2Rect = mission2Normal;
			
		if(mission3Rect.Contains(mousePos) && Input.touchCount>0)
			mission3Rect = mission3Hover;
		else if(Input.touchCount <= 0)
			mission3Rect = mission3Normal;	

		if(mission4Rect.Contains(mousePos) && Input.touchCount>0)
			mission4Rect = mission4Hover;
		else if(Input.touchCount <= 0)
			mission4Rect = mission4Normal;
	
    	if(mission5Rect.Contains(mousePos) && Input.touchCount>0)
			mission5Rect = mission5Hover;
		else if(Input.touchCount <= 0)
			mission5Rect = mission5Normal;
		
		if(mission6Rect.Contains(mousePos) && Input.touchCount>0)
			mission6Rect = mission6Hover;
		else if(Input.touchCount <= 0)
			mission6Rect = mission6Normal;
		
		if(backStyleRect.Contains(mousePos) && Input.GetMouseButton(0))
			backStyleRect = backStyleRectHover;
		else 
			backStyleRect = backStyleRectNormal;
			
		if(GroundRect.Contains(mousePos) && Input.GetMouseButton(0))
			GroundRect = GroundRectHover;
		else 
			GroundRect = GroundRectNormal;
			
		if(VehicleRect.Contains(mousePos) && Input.GetMouseButton(0))
			VehicleRect = VehicleRectHover;
		else 
			VehicleRect = VehicleRectNormal;
			
		if(HeliRect.Contains(mousePos) && Input.GetMouseButton(0))
			HeliRect = HeliRectHover;
		else 
			HeliRect = HeliRectNormal;

	}

	/// <summary>
	/// Sets the Android spinner style to large, then starts the indicator. It is called every frame
	/// while a scene load is in progress.
	/// </summary>
	void Loading()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
