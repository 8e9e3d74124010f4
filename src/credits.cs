/*
 * Screen with one button that leaves for a set scene; in the "help" scene, a first-race flag sends
 * the player to the race for the saved mode instead. Escape goes to "settings" when "backLevel"
 * says so, and otherwise does what the button does.
 */
using UnityEngine;

public class credits : MonoBehaviour {

	public GUISkin skin;
	public string levelName;
	bool firstRace;
	string firstRaceLevel=string.Empty;
	public Texture bg;
	
	
	void Start()
	{
		if(Application.loadedLevelName == "help")
		{
			// bool.Parse needs "FTS" to hold True or False in any letter case; a missing key reads
			// as an empty string, which makes it throw.
			firstRace = bool.Parse(PlayerPrefs.GetString("FTS"));
			if(firstRace)
			{			
				int md = PlayerPrefs.GetInt("mode");
				// Uses the same mode codes as chooseRace. Any other value leaves firstRaceLevel empty.
				switch(md)
				{
				case 0:
					firstRaceLevel = "motoRacing";
					break;
					
				case 1:
					firstRaceLevel = "motoRacingKid";
					break;
					
				case 2:
					firstRaceLevel = "policeMode";
					break;
				}
			}
		}
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(PlayerPrefs.GetString("backLevel")=="settings")
			{
				Application.LoadLevel("settings");
			}
			else
			{			
				if(firstRace)
				{
					Application.LoadLevel(firstRaceLevel);
				}
				else
				{
					Application.LoadLevel(levelName);
				}
			}
		}
	}
	
	void OnGUI()
	{
		GUI.skin = skin;
		
		if(Application.loadedLevelName == "help")
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg);
		}

		// Unlike Escape, this button ignores "backLevel".
		if(GUI.Button(new Rect(30,Screen.height-60,250,60),string.Empty))
		{
			if(firstRace)
			{
				Application.LoadLevel(firstRaceLevel);
			}
			else
			{
				Application.LoadLevel(levelName);
			}
			
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
		}
	}
}
