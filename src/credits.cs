using UnityEngine;

public class credits : MonoBehaviour {

	public GUISkin skin;
	public string levelName;
	bool FTS;
	string FTSL=string.Empty;
	public Texture bg;
	
	
	void Start()
	{
		if(Application.loadedLevelName == "help")
		{
			// bool.Parse throws unless "FTS" holds "True" or "False", so it must be set before
			// "help" opens.
			FTS = bool.Parse(PlayerPrefs.GetString("FTS"));
			if(FTS)
			{			
				int md = PlayerPrefs.GetInt("mode");
				// Uses the same mode codes as chooseRace. Any other value leaves FTSL empty.
				switch(md)
				{
				case 0:
					FTSL = "motoRacing";
					break;
					
				case 1:
					FTSL = "motoRacingKid";
					break;
					
				case 2:
					FTSL = "policeMode";
					break;
				}
			}
		}
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape returns to "settings" when "backLevel" says so; the on-screen button does not
			// check "backLevel".
			if(PlayerPrefs.GetString("backLevel")=="settings")
			{
				Application.LoadLevel("settings");
			}
			else
			{			
				if(FTS)
				{
					Application.LoadLevel(FTSL);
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

		if(GUI.Button(new Rect(30,Screen.height-60,250,60),string.Empty))
		{
			if(FTS)
			{
				Application.LoadLevel(FTSL);
			}
			else
			{
				Application.LoadLevel(levelName);
			}
			
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
		}
	}
}
