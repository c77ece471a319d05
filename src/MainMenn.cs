using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenn : MonoBehaviour
{
	//variables for the loading bar
	float progress; //loading progress
	Vector2 pos; //loading bar position
	Vector2 size; //loading bar size
	bool ProgressTime = false;
	public Texture2D MenuBG; //background to the menu
	public Texture2D titleBG; //background to title
	public Texture2D progressBarEmpty; //bar background
	public Texture2D progressBarFull; //bar content

	public Texture2D ButtonBG;
	public GUIStyle texPlay;
	public GUIStyle  texMoreApps;
	public GUIStyle texShare;
	public GUIStyle musicOn, musicOff;

	public Texture2D texCash;

	public Texture2D quitDB;
	public Texture2D quitStand;
	public GUIStyle quitbt;
	public GUIStyle Tryme;

	//map
	public Texture2D map;
	public GUIStyle mapRuralView, mapUrbanView;
	public GUIStyle mapUrbanViewUnlock;

	//weapon
	public Texture2D Weapon;
	public GUIStyle weaponM24,AK_47;
	public Texture2D AK_47Lock;
	public Texture2D AK_47Unlock;

	public Texture2D backBtn;
	public Texture2D DollerBG;
	//variables
	string status;
	[System.NonSerialized]
	public static bool isMenuAds = true;
	private bool muted;

	private string Status, sound;

	private int mapNum = 0;

	
	public GUISkin guiSkin;

	public AudioClip playClickSound;

	public bool isExit = false;


	/// <summary>
	/// Bar position and size are fixed fractions of the screen size read when the object wakes, as
	/// the engine gives no screen size to a constructor; at 1280x720 the bar sits at (384, 648) and is 512x36.
	/// </summary>
	public virtual void Awake ()
	{
		pos = new Vector2(Screen.width * 0.3f, Screen.height * 0.9f);
		size = new Vector2(Screen.width * 0.4f, Screen.height * 0.05f);
	}

	//method called for initialization
	public virtual void  Start (){
		Status = "showMain";//initial game panel to show
		
		//retrieving preference for Sound state
		if((PlayerPrefs.GetString("Sound") != "enabled") && (PlayerPrefs.GetString("Sound") != "muted")){ //check to see if setting has been modified; this gets called if it has not been changed yet
			muted = false;//not mute
			PlayerPrefs.SetString("Sound", "enabled");//initial state of the sound enabled
		}
		else if(PlayerPrefs.GetString("Sound") == "enabled") //if state has been changed to enabled
			muted = false;//sound not muted
		else if(PlayerPrefs.GetString("Sound") == "muted")//if ...changed to muted
			muted = true;

		// Writing each key back with its own value stores 0 for keys that were never set, so they
		// exist from now on. Each Save flushes to disk right away.
		PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash"));
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("Map2Status", PlayerPrefs.GetInt("Map2Status"));
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("Weapon2Status", PlayerPrefs.GetInt("Weapon2Status"));
		PlayerPrefs.Save();
		PlayerPrefs.SetInt("CurrentWeapon",PlayerPrefs.GetInt("CurrentWeapon"));
		PlayerPrefs.Save();
		//if the game was just executed, start at level 1

		
		if(PlayerPrefs.GetInt("Level") == 0)
			PlayerPrefs.SetInt("Level", 1);
		
		
		PlayerPrefs.Save();//saving prefs
		
		// Font size follows the shorter screen side; integer division makes 720/36 = 20 at
		// 1280x720.
		guiSkin.customStyles[1].fontSize = Mathf.Min(Screen.width, Screen.height )/36;
		guiSkin.customStyles[1].normal.textColor = Color.white;
	}
	
	//update called once per frame
	public virtual void  Update (){
		
		//increasing the calue of the loading bar
		progress = Time.time * 0.5f;
		
		//sound settings
		if(muted == false) //play sound if sound is not muted
			GetComponent<AudioSource>().volume = 0.8f;//sound
		else if (muted) //mute sound if it is muted
			GetComponent<AudioSource>().volume = 0;//no sound
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			
			
			// Escape flips the quit dialog, so a second press hides it.
			isExit = (isExit == false ) ? true : false;
			
			
			
			
		}
	}
	
	//called for game design and elements implementation
	public virtual void  OnGUI (){
		if(Status == "loading"){
			GUI.DrawTexture(new Rect((Screen.width*0.1f),(Screen.height*0.01f), (Screen.width*2f),(Screen.height*0.4f)), titleBG);
			GUI.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), progressBarEmpty);//loading bar background
			GUI.DrawTexture(new Rect(pos.x, pos.y, size.x * Mathf.Clamp01(progress), size.y), progressBarFull);//loading bar Content
			
		}
		// Once progress passes 1, the panel is forced back to main only once. ProgressTime latches
		// so later panel changes are not overwritten every frame.
		if(progress <= 1 || ProgressTime)//progreess less or aqual to 1
		{

		}else{
			Status = "showMain";//last stage the game can reach
			ProgressTime = true;//Once the value is aqual to 1 it will no executer the two statements
			
		}

		if(isExit){
			GUI.DrawTexture(new Rect (0,0,Screen.width,Screen.height),quitDB);
			if (GUI.Button(new Rect(Screen.width*0.7f, Screen.height*0.77f, (Screen.width*0.18f), (Screen.height*0.1f)), string.Empty, quitbt)) {
				Application.Quit();

	
				print ("quit");
			}
			if (GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.77f, (Screen.width*0.18f), (Screen.height*0.1f)), string.Empty, Tryme)) {
				
				
				
				
			}
		}
		
		
		
		GUI.skin = guiSkin;
		
		// The main menu is hidden while the quit dialog is up, so its buttons cannot be hit
		// through the dialog.
		if(Status == "showMain"  && isExit == false )//showing main menu views && check for when quit dialogue is shown
		{
			GUI.DrawTexture(new Rect((Screen.width*0.1f),(Screen.height*0.02f), (Screen.width*0.3f),(Screen.height*0.4f)), titleBG);
			GUI.DrawTexture(new Rect((Screen.width*0.86f),(Screen.height*0.02f), (Screen.width*0.15f),(Screen.height*0.07f)), DollerBG);
			// Cash is read from prefs on every GUI pass, so it shows changes at once.
			GUI.Label(new Rect((Screen.width*0.91f ),(Screen.height*0.036f), (Screen.width*0.1f),(Screen.height*0.05f)), " " + PlayerPrefs.GetInt("TotalCash"), guiSkin.customStyles[1]);
			
			if(GUI.Button(new Rect(Screen.width*0.65f, Screen.height*0.62f, (Screen.width*0.18f),(Screen.height*0.28f)),string.Empty,texPlay))//if play button is pressed
			{
				AudioSource.PlayClipAtPoint (playClickSound, transform.position);
				Status = "showWeapons"; //showing weapons view
				
			}// End play button
			
			if(GUI.Button(new Rect(Screen.width*0.35f, Screen.height*0.66f, (Screen.width*0.12f),(Screen.height*0.18f)),string.Empty,texMoreApps))//if more apps i.e like in game are pressed
			{
				AudioSource.PlayClipAtPoint (playClickSound, transform.position); //playing sounds
				Application.OpenURL("https://itunes.apple.com/us/developer/sample-studio/id1000000000");//for locating to apple IOS App Store
				
			}//End moreapps button
			
			if(muted == false)//onn the sound button
			{
				
				if(GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.66f, (Screen.width*0.12f),(Screen.height*0.18f)),string.Empty, musicOn))//if music is turned on
				{
					
					
					GetComponent<AudioSource>().volume = 0;//sound
					muted = true;//mute music
					// Pausing the listener silences every source, not just this one. The flag is
					// saved as well, so the next Start restores it.
					AudioListener.pause = true;//pausing audio listner
					PlayerPrefs.SetString("Sound", "muted");//set Player ref to music off
					PlayerPrefs.Save();
					
				}
				
				
			}else if(muted)//on off button
			{
				if(GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.66f, (Screen.width*0.12f),(Screen.height*0.18f)),string.Empty, musicOff))//If music is off this means the menu screen
				{
					
					GetComponent<AudioSource>().volume = 0.8f;//sound
					
					AudioListener.pause = false;//playing the sound
					muted = false;//music audio is playing
					//saving PlayerPrefs
					PlayerPrefs.SetString("Sound", "enabled");
					PlayerPrefs.Save();
				}
			}
		}
		
		
		
		//to showing the levels views
		if(Status == "showLevels")
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), map);
			
			//back button
			if(GUI.Button (new Rect (Screen.width*0.02f,Screen.height*0.68f, Screen.width*0.15f, Screen.height*0.15f),backBtn,guiSkin.customStyles[0])) {
				Status = "showMain";
			}
			
			if(GUI.Button(new Rect(Screen.width*0.13f, Screen.height*0.3f, (Screen.width*0.35f),(Screen.height*0.35f)),string.Empty, mapRuralView))//show rural area
			{
				Status = "showWeapons"; //showing weapons view
				mapNum = 1;
				AudioSource.PlayClipAtPoint (playClickSound, transform.position);
				
				
				
				
			}
			
			if(GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.32f, (Screen.width*0.35f),(Screen.height*0.35f)),string.Empty,mapUrbanViewUnlock)) //lock
			{
				
				
				
				
			}
			
			// The unlocked urban button is drawn only when Map2Status is 1. It is drawn after the
			// locked one, so it sits on top of it.
			if(PlayerPrefs.GetInt("Map2Status") == 1)
				if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.45f, (Screen.width*0.4f),(Screen.height*0.4f)),string.Empty, mapUrbanView))//unlock
				{
					
					
					
					
				}
			
			
			
		}
		
		if(Status == "showWeapons")
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Weapon);//background
			//back button
			if(GUI.Button (new Rect (Screen.width*0.4f,Screen.height*0.68f, Screen.width*0.25f, Screen.height*0.25f),backBtn,guiSkin.customStyles[0])) {
				Status = "showMain";
			}
			//gun(1)- m24
			if(GUI.Button(new Rect(Screen.width*0.13f, Screen.height*0.3f, (Screen.width*0.35f),(Screen.height*0.35f)),string.Empty,weaponM24)) 
			{
				AudioSource.PlayClipAtPoint (playClickSound, transform.position);
				// The chosen weapon is stored and flushed before the scene changes.
				PlayerPrefs.SetInt("CurrentWeapon",1);
				PlayerPrefs.Save();
				StartCoroutine(showLoadingLevels());
				Application.LoadLevel("SelectionBird");
				
				
				
			}
			//gun(2) - AK-47 - lock or unlock
			if(GUI.Button(new Rect(Screen.width*0.6f, Screen.height*0.3f, (Screen.width*0.35f),(Screen.height*0.35f)),string.Empty,AK_47)) {
				
				

				
				
			}
			
			
		}
		
	}
	
	/// <summary>
	/// Waits five seconds, then ends.
	/// </summary>
	public virtual IEnumerator showLoadingLevels ()
	{
		yield return new WaitForSeconds(5);
		
	}
}
