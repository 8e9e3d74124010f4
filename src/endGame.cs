/*
 * Results screen after a race: Start shows an ad interstitial if one is ready, loads the race
 * figures from PlayerPrefs and updates the saved level and XP. Update counts the shown figures up
 * toward their targets and handles Escape, and OnGUI draws them with four navigation buttons.
 * Until "dontShow" is "true", navigating first opens a rate popup. comeFrom records where the
 * player meant to go, dataWindow draws the popup, and nextFun loads that scene.
 */
using UnityEngine;

public class endGame : MonoBehaviour {
	
	public GUISkin skin;
	public GUIStyle detailsStyle;
	public GUIStyle plStyle;
	public GUIStyle coinsStyle;
	public GUIStyle leaderStyle;
	public GUIStyle coinsScore;
	public GUIStyle xpStyle;
	public GUIStyle levelStyle;
	/// <summary>
	/// Set once from the screen size when the component is created; GUI.Window replaces it when the
	/// window is dragged.
	/// </summary>
	Rect windowRect = new Rect (Screen.width / 2 - 150, Screen.height / 2 - 150, 300, 300);
	public Texture rateBtn;
	public Texture menuBtn;
	public Texture raceBtn;
	public Texture selectCar;
	public Texture moreBtn;
	public Texture loading;
	public Texture rateUs;
	bool loadingB,showPop;
	string comeFrom;
	string playerName; 
	float xp,gotXP;
	int scorePerLevel = 2000,level,neededScore;
	int score,coins,highScore,bonus,timerM,timerS;
	int shownScore,shownCoins,shownHighScore,shownBonus;
	
	void Start()
	{
		if(NewAdmob.Admob.Interstitial.IsLoaded())
		{
			NewAdmob.Admob.ShowInterstitial();
		}
		else if(ChartBoostAndroid.hasCachedInterstitial())
		{
			ChartBoostAndroid.showInterstitial();
		}
		
		playerName = PlayerPrefs.GetString("PlayerName");
		bonus = PlayerPrefs.GetInt("bonus");
		// The bonus is added to the stored score, so the XP below counts it too.
		score = PlayerPrefs.GetInt("score")+bonus;
		coins = PlayerPrefs.GetInt("coins");
		highScore = PlayerPrefs.GetInt("highScore");
		timerM = PlayerPrefs.GetInt("timerM");
		timerS = PlayerPrefs.GetInt("timerS");
		
		if(!PlayerPrefs.HasKey("dontShow"))
		{
			PlayerPrefs.SetString("dontShow","false");
		}
		
		
		level = PlayerPrefs.GetInt("level");
		// A missing "level" key reads as 0, so 1 is stored and read back.
		if(level==0)
		{
			PlayerPrefs.SetInt("level",1);
		}
		
		level = PlayerPrefs.GetInt("level");
		xp = PlayerPrefs.GetFloat("xp");
		// 100 is stored on a level-up; the new level starts again from 0.
		if(xp>=100)
		{
			xp = 0;
		}
		if(level==1)
		{
			neededScore = 4000;
			// The division is integer, so gained XP is a whole percent of neededScore: a score of
			// 1000 gives 1000*100/4000 = 25.
			gotXP = (score*100)/neededScore;
			
			// Reaching 100 raises the level by one only; any surplus is dropped, because 100 is
			// stored and reset to 0 on the next run.
			if(gotXP+xp>=100)
			{
				PlayerPrefs.SetInt("level",level+1);
				PlayerPrefs.SetFloat("xp",100);			
			}
			else
			{
				PlayerPrefs.SetFloat("xp",gotXP+xp);
			}
		}
		else
		{
			// Levels after the first need (level+1)*2000: level 3 needs 8000, so a score of 2000
			// adds 25 XP.
			neededScore = level*scorePerLevel+scorePerLevel;
		    gotXP = (score*100)/neededScore;
			
			if(gotXP+xp>=100)
			{
				PlayerPrefs.SetInt("level",level+1);
				PlayerPrefs.SetFloat("xp",100);
			}
			else
			{
				PlayerPrefs.SetFloat("xp",gotXP+xp);
			}
		}
		// This reads back the value just stored, so a level-up shows 100%, while the level shown
		// is still the one read before the update.
		xp = PlayerPrefs.GetFloat("xp");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(PlayerPrefs.GetString("dontShow")=="true")
			{
				Application.LoadLevel(0);
			}
			else
			{
				// With the popup open, Escape closes it; otherwise Escape opens it with the main
				// menu as the destination.
				if(showPop)
				{
					showPop = false;
				}
				else
				{
					comeFrom="menu";
					showPopF();
				}
			}
		}
		
		if(shownScore < score)
		{
			// Each frame adds a hundredth of the target, at least 1, so counting takes about 100
			// frames; an overshoot snaps back next frame. For example, a target of 1055 steps by
			// 10 to 1060, then becomes 1055.
			shownScore += Mathf.Max(1, score/100);
		}

		else
		{
			shownScore = score;
		}
			
		if(shownCoins < coins)
		{
			shownCoins += Mathf.Max(1, coins/100);
		}
		else
		{
			shownCoins = coins;
		}
		
		if(shownHighScore < highScore)
		{
			shownHighScore += Mathf.Max(1, highScore/100);
		}
		else
		{
			shownHighScore = highScore;
		}
		
		if(shownBonus < bonus)
		{
			// The bonus instead steps by a fixed 5 per frame.
			shownBonus += 5;
		}
		else
		{
			shownBonus = bonus;
		}
		
	}
	
	void OnGUI () 
	{
		float sw = Screen.width;
		float sh = Screen.height;
		
		
		GUI.skin = skin;
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;
		
		GUI.Box(new Rect(sw/6.85f,sh/2.05f,sw/1.42f,sh/12),"Level: "+level,plStyle);
		GUI.Box(new Rect(sw/6.85f,sh/1.74f,sw/1.42f,sh/12),"XP: "+xp.ToString()+"%",xpStyle);


		GUI.Box(new Rect(sw/8f,sh/6.82f,sw/3f,sh/12),"Score: ");
		GUI.Box(new Rect(sw/1.8f,sh/6.82f,sw/3f,sh/12),string.Empty+shownScore,detailsStyle);
		GUI.Box(new Rect(sw/8f,sh/4.2f,sw/3f,sh/12),"Coins: ");
		GUI.Box(new Rect(sw/1.8f,sh/4.2f,sw/3f,sh/12),string.Empty+shownCoins,detailsStyle);
		
		GUI.Box(new Rect(sw/8f,sh/3.02f,sw/3f,sh/12),"Time: ");
		GUI.Box(new Rect(sw/1.8f,sh/3.02f,sw/3f,sh/12),string.Empty+timerM+" : "+timerS,detailsStyle);

		if(GUI.Button(new Rect(sw/20f,sh/1.15f,sw/2.31f,sh/9.86f),menuBtn))
		{
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
			
			if(PlayerPrefs.GetString("dontShow")=="true")
			{
				Application.LoadLevel(0);
				loadingB = true;
			}
			else
			{
				comeFrom="menu";
				showPopF();
			}
		}
		
		if(GUI.Button(new Rect(sw/1.97f,sh/1.15f,sw/2.31f,sh/9.86f),moreBtn))
		{
			// Shows a cached ad and requests another, so the next press has one ready; with none
			// cached, the press does nothing.
			if(ChartBoostAndroid.hasCachedInterstitial())
			{
			    ChartBoostAndroid.showInterstitial();
				ChartBoostAndroid.cacheInterstitial();
			}
		}
		
		if(GUI.Button(new Rect(sw/1.97f,sh/1.29f,sw/2.31f,sh/9.86f),raceBtn))
		{
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
			
			if(PlayerPrefs.GetString("dontShow")=="true")
			{
				loadingB = true;
				int md = PlayerPrefs.GetInt("mode");
				if(md==0)
				{
			        Application.LoadLevel("motoRacing");
				}
				else if(md==1)
				{
					Application.LoadLevel("motoRacingKid");
				}
				else
				{
					Application.LoadLevel("policeMode");
				}
			}
			else
			{
				comeFrom="raceAgain";
				showPopF();
			}
		}
		
		if(GUI.Button(new Rect(sw/20f,sh/1.29f,sw/2.31f,sh/9.86f),selectCar))
		{
			if(PlayerPrefs.GetString("dontShow")=="true")
			{
				Application.LoadLevel("playerSelect");
				loadingB = true;
			}
			else
			{
				comeFrom="playerSelect";
				showPopF();
			}
			
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
		}
		
		// The popup appears only while "dontShow" is exactly "false", which Start writes when the
		// key is missing.
		if(showPop && PlayerPrefs.GetString("dontShow")=="false")
		{
			windowRect = GUI.Window(0, windowRect, dataWindow, "Rate Us");
		}
		
		if(loadingB)
		{
			GUI.DrawTexture(new Rect(Screen.width/2-200,Screen.height/2-200,400,400),loading);
		}
	}
	
	void showPopF()
	{
		if(showPop==false)
		{
			showPop = true;
		}
	}
	
	/// <summary>
	/// Three buttons are stacked in the popup and sized from the window. The first opens a market
	/// link, and both the first and second set "dontShow" to "true" so the popup never returns. The
	/// third only closes the popup and continues.
	/// </summary>
	void dataWindow(int windowID)
	{
		GUI.DrawTexture(new Rect(0,0,windowRect.width,windowRect.height),rateUs);
		Rect data = windowRect;
		if (GUI.Button (new Rect(data.width/2-(data.width/1.5f)/2, data.height/3, data.width/1.5f, data.height/5.5f), string.Empty))
		{
			Application.OpenURL("market://details?id=com.example.policechasing");
			PlayerPrefs.SetString("dontShow","true");
			nextFun();
			
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
			
		}
		if (GUI.Button (new Rect (data.width/2-(data.width/1.5f)/2, data.height/1.85f, data.width/1.5f, data.height/5.5f), string.Empty))
		{
			PlayerPrefs.SetString("dontShow","true");		
			nextFun();
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
		}
		if (GUI.Button (new Rect (data.width/2-(data.width/1.5f)/2, data.height/1.35f, data.width/1.5f, data.height/5.5f), string.Empty))
		{
			showPop = false;
			nextFun();
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
		}
	}
	
	/// <summary>
	/// An unknown or empty comeFrom only sets the loading flag and loads nothing.
	/// </summary>
	void nextFun()
	{
		loadingB = true;
		switch(comeFrom)
		{
			case "playerSelect":
			Application.LoadLevel("playerSelect");
			break;
			
			case "menu":
			Application.LoadLevel(0);
			break;
			
			case "raceAgain":
			
			int md = PlayerPrefs.GetInt("mode");
			if(md==0)
			{
				Application.LoadLevel("motoRacing");
			}
			else if(md==1)
			{
				Application.LoadLevel("motoRacingKid");
			}
			else
			{
				Application.LoadLevel("policeMode");
			}
			break;
		}
	}
	
}
