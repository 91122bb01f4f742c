using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sizes its GUI to the screen, steps through reached levels, toggles the saved music setting and
/// forwards ad requests to the object tagged adsObject.
/// </summary>
public class MainMenu : MonoBehaviour {
	
	public GUIText resumeText;
	public GUIText levelNumber;
	public GUIText levelNumberShadow;
	public GUIText title;
	public GUIText titleShadow;
	public GUIText moreGamesText;
	public GUIText rateText;
	
	public GUITexture resume;
	public GUITexture back;
	public GUITexture forward;
	public GUITexture play;
	public GUITexture playSelected;
	public GUITexture moreGames;
	public GUITexture rateButton;
	public GUITexture background;
	
	public GUITexture musicButton;
	
	public Texture musicOn;
	public Texture musicOff;
	
	public AudioClip music;
	public AudioSource musicPlayer;
	
	int level;
	
	public GameObject admobObject;
	
	/// <summary>
	/// The startup ad is cached before the other ads and shown only at the end of Start, which
	/// gives it time to load.
	/// </summary>
	void Start(){
		
		// Set the GameThrive options parameter with the appId and sender ID.
		GameThrive.Init("YOUR_GAMETHRIVE_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification, true);
		
		//gets the object that has the admob script on it, this need a tag, under tags there should be a new tag called adsObject
		admobObject = GameObject.FindGameObjectWithTag("adsObject");
		// The ad methods below retry this lookup when it failed. The call that finds the object
		// sends nothing that time.
		if (admobObject == null) {
			Debug.Log("admob is null");
		}
		
		//if this is the first time loading the game chartboost startup ad will preload. 
		//the reason im making it load here is it gives the game time to load the primary ad
		if(PlayerPrefs.GetInt("lastloadedLevel") == 0){
			// A missing lastloadedLevel key reads as 0, so a first launch also takes this path.
			CacheStartupAd();
		}
		CacheAllAds();
		
		
		background.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		// Sizes scale with screen width. At 720 pixels wide, 720/11.85 is 60.76, which rounds to
		// 61.
		resumeText.fontSize = Mathf.RoundToInt(Screen.width/11.85f);
		levelNumber.fontSize = Mathf.RoundToInt(Screen.width/12.3f);
		levelNumberShadow.fontSize = Mathf.RoundToInt(Screen.width/12.3f);
		title.fontSize = Mathf.RoundToInt(Screen.width/12.8f);
		titleShadow.fontSize = Mathf.RoundToInt(Screen.width/12.8f);	
		moreGamesText.fontSize = Mathf.RoundToInt(Screen.width/21.3f);	
		rateText.fontSize = Mathf.RoundToInt(Screen.width/21.3f);	
		
		resume.pixelInset = new Rect(0,0,Screen.width/1.56f,Screen.height/6f);
		// Height also uses width, so these buttons stay square. At 720 wide they are 144 by 144.
		back.pixelInset = new Rect(0,0,Screen.width/5f,Screen.width/5f);
		forward.pixelInset = new Rect(0,0,Screen.width/5f,Screen.width/5f);
		play.pixelInset = new Rect(0,0,Screen.width/5f,Screen.width/5f);
		playSelected.pixelInset = new Rect(0,0,Screen.width/1.45f,Screen.height/5.026f);
		moreGames.pixelInset = new Rect(0,0,Screen.width/2.5f,Screen.height/7.5f);
		rateButton.pixelInset = new Rect(0,0,Screen.width/2.5f,Screen.height/7.5f);
		
		// The saved level is the highest reached and the upper limit for forward.
		level = PlayerPrefs.GetInt("level",0);
		levelNumber.text = ""+level;
		levelNumberShadow.text = ""+level;
		
		musicButton.pixelInset = new Rect (0,0,Screen.width/8.101f,Screen.height/6.575f);
		
		//adds the music object 
		musicPlayer = gameObject.AddComponent<AudioSource>();
		//set the current clip
		musicPlayer.clip = music;
		//set up so it loops
		musicPlayer.loop = true;
		//plays the music
		musicPlayer.Play();
		//if music is on
		if(PlayerPrefs.GetInt("music",1) ==1){
			//set the texture
			musicButton.texture = musicOn;
		}else{
			//else set it off
			musicButton.texture = musicOff;
			musicPlayer.volume = 0;
		}
		//finds out if its the first time the player has played the game, if so shows ad, else wont
		if(PlayerPrefs.GetInt("lastloadedLevel") == 0){
			//not loaded before so show
			ShowStartupAd();
		}else{
			//not first time, show the main menu ad
			ShowMainMenuAd();
		}
		
	}
	
	void Update(){
		//if the user touches the screen
		if(Input.touchCount >0){
			//if resume
			if(resume.HitTest(Input.GetTouch(0).position)){
				// Only the first touch counts, and it acts on release, so one press fires once.
				// Each button is checked on its own.
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					audio.PlayOneShot(audio.clip);
					// -1 tells the next scene to resume instead of starting a chosen level.
					PlayerPrefs.SetInt("selected",-1);
					PlayerPrefs.Save();
					Application.LoadLevel(2);
				}
			}
			//if back button is pressed
			if(back.HitTest(Input.GetTouch(0).position)){
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					audio.PlayOneShot(audio.clip);
					//if the level isnt zero, aka lowest, minus the level number
					if(level != 0){
						// Stops at 0, the lowest level.
						level-=1;
					}
					//update the text
					levelNumber.text = ""+level;
					levelNumberShadow.text = ""+level;
						
					Debug.Log("back");
				}
			}
			//if forward is pressed
			if(forward.HitTest(Input.GetTouch(0).position)){
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					audio.PlayOneShot(audio.clip);
					//if level isnt the highest the player has reached, add 1
					if(level != PlayerPrefs.GetInt("level",0)){
						level+=1;
					}
					//update levels text
					levelNumber.text = ""+level;
					levelNumberShadow.text = ""+level;
					Debug.Log("forward");
				}
			}
			//if play button is pressed
			if(play.HitTest(Input.GetTouch(0).position)){
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					audio.PlayOneShot(audio.clip);
					//set the current level to the one selected
					PlayerPrefs.SetInt("selected",level);
					PlayerPrefs.Save();
					Application.LoadLevel(2);
				}
			}
			//if the moregames button is pressed
			if(moreGames.HitTest(Input.GetTouch(0).position)){
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					audio.PlayOneShot(audio.clip);
					ShowMoreGamesAd();
				}
			}
			//if the rate button is pressed
			if(rateButton.HitTest(Input.GetTouch(0).position)){
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					audio.PlayOneShot(audio.clip);
					//open the android url to the game, wont work on ios just yet
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bubblegame");
				}
			}
			//if the music button is pressed
			if(musicButton.HitTest(Input.GetTouch(0).position)){
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					//if music is already on
					if(PlayerPrefs.GetInt("music",1) == 1){
						//set the right texture
						musicButton.texture = musicOff;
						//mute the music player
						musicPlayer.volume = 0;
						//update the player prefs so when they restart game is off
						PlayerPrefs.SetInt("music",0);
						PlayerPrefs.Save();
					}else if(PlayerPrefs.GetInt("music",1) == 0){
						//if music is already off
						//change the texture
						musicButton.texture = musicOn;
						//turn the player back on
						musicPlayer.volume = 1;
						//update player prefs
						PlayerPrefs.SetInt("music",1);
						PlayerPrefs.Save();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Given to GameThrive.Init. The body is empty, so notifications cause no action here.
	/// </summary>
	static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
	}
	
	//below are just some ad scripts
	
	public void CacheAllAds(){
	if(admobObject != null){
				admobObject.SendMessage("CacheInterstitialNew");
			}else{
				admobObject = GameObject.FindGameObjectWithTag("adsObject");
			}
	}
	
	public void ShowMainMenuAd(){
		if(admobObject != null){
				admobObject.SendMessage("ShowAdsMainMenu");
			}else{
				admobObject = GameObject.FindGameObjectWithTag("adsObject");
			}
	}
	
	public void ShowMoreGamesAd(){
		if(admobObject != null){
				admobObject.SendMessage("Show_More_Apps");
			}else{
				admobObject = GameObject.FindGameObjectWithTag("adsObject");
			}
	}
	
	public void CacheStartupAd(){
		if(admobObject != null){
				admobObject.SendMessage("CacheChartboostStartupAd");
			}else{
				admobObject = GameObject.FindGameObjectWithTag("adsObject");
			}
	}
	
	public void ShowStartupAd(){
		if(admobObject != null){
				admobObject.SendMessage("ShowChartboostStartupAd");
			}else{
				admobObject = GameObject.FindGameObjectWithTag("adsObject");
			}
	}
	
	
	//if the player clicks the policy button under the more games button location open the policy in browser
	public void Policy(){
		Application.OpenURL("http://policy.example/p/privacy-policy.html");
	}
}
