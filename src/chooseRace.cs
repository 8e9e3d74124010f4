/*
 * Race-mode menu: three buttons each store a "mode" code (0, 2 or 1) in PlayerPrefs and load the
 * playerSelect scene, while the back button loads scene 0 and Escape loads the main menu. A text
 * field edits the player name. Start reads the saved name and finds the sound component on the
 * "audioPlayer" object, which each button handler uses for its click sound. Saving runs the
 * SavingName coroutine, which writes the name, animates wait text in the field and then calls
 * Start to show the stored name again.
 */
using UnityEngine;
using System.Collections;

public class chooseRace : MonoBehaviour {
	
	public GUISkin skin;
	public GUISkin skin2;
	public GUIStyle backStyle;
	public GUIStyle saveNameStyle;
	public Texture norBtn;
	public Texture polBtn;
	public Texture kidBtn;
	public Texture raceTx;
	public Texture loading;
	public bool loadingB;
	string playerName;
	changeSoundWithScene audioPlayer;
	
	
	// Use this for initialization
	void Start () 
	{
		playerName = PlayerPrefs.GetString("PlayerName");
		audioPlayer = GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>();
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("mainMenu");
			audioPlayer.playSound("button");
		}
	}
	
	void OnGUI () 
	{
		GUI.skin = skin2;
		
		float sw = Screen.width;
		float sh = Screen.height;
		
		
		GUI.DrawTexture(new Rect(Screen.width/2-200,100,400,50),raceTx);
		
		if(GUI.Button(new Rect (Screen.width / 2 - 150, 160, 300, 70), norBtn))
		{
			PlayerPrefs.SetInt("mode",0);
			Application.LoadLevel("playerSelect");
			audioPlayer.playSound("button");
			loadingB = true;
		}
		
		if(GUI.Button(new Rect (Screen.width / 2 - 150, 235, 300, 70), polBtn))
		{
			PlayerPrefs.SetInt("mode",2);
			Application.LoadLevel("playerSelect");
			audioPlayer.playSound("button");
			loadingB = true;
		}
		
		if(GUI.Button(new Rect (Screen.width / 2 - 150, 310, 300, 70), kidBtn))
		{
			PlayerPrefs.SetInt("mode",1);
			Application.LoadLevel("playerSelect");
			audioPlayer.playSound("button");
			loadingB = true;
		}
		
		
		// PingPong(Time.time * 1.4, 0.5) runs from 0 to 0.5 and back about every 0.71 s, so the
		// text fades between white and mid grey and never reaches black. Setting textColor here
		// changes the style on skin2 itself.
		Color col = Color.Lerp(Color.white, Color.black, Mathf.PingPong(Time.time * 1.4f, 0.5f));
		GUI.skin.textField.normal.textColor = col;
		playerName = GUI.TextField(new Rect (Screen.width / 2 - 125,Screen.height - 110, 250, 40), playerName);
		
		GUI.skin = skin;
		if(GUI.Button(new Rect(Screen.width / 2 - 150,Screen.height-60,300,50),string.Empty,saveNameStyle))
		{
			// An empty name, or the placeholder itself, is not saved; the field just shows the
			// placeholder again. While the wait text shows, a name is already being saved.
			if(playerName == string.Empty || playerName == "Enter Name")
			{
				playerName = "Enter Name";
			}
			else if(!playerName.StartsWith("Please Wait"))
			{
				StartCoroutine("SavingName");
			}
			
			audioPlayer.playSound("button");
			
			
		}
		
		if(GUI.Button(new Rect(Screen.width/2-175,385,350,80),string.Empty,backStyle))
		{
			Application.LoadLevel(0);
			audioPlayer.playSound("button");
			loadingB = true;
		}
		
		
		if(loadingB)
		{
			GUI.DrawTexture(new Rect(sw/2-100,sh/2-100,200,200),loading);
		}
	}
	
	IEnumerator SavingName()
	{
		PlayerPrefs.SetString("PlayerName",playerName);
		playerName = "Please Wait.";
		yield return new WaitForSeconds(1);
		playerName = "Please Wait..";
		yield return new WaitForSeconds(1);
		playerName = "Please Wait...";
		yield return new WaitForSeconds(1);
		playerName = "Please Wait....";
		yield return new WaitForSeconds(2);
		// Calling Start rereads "PlayerName", which replaces the wait text with the name just
		// saved, and looks up the sound component again.
		Start();
	}
}
