/*
 * Car selection menu. Swipes or the next and previous buttons step currentNum between 1 and 6,
 * store "PlayerCar" plus the number in the playerSelect pref, swap the detail texture, activate
 * the car and tween the cars group to its marker. Select loads help when the FTS key is absent,
 * otherwise a race scene chosen by mode. It also draws a coin counter and a loading image, and
 * plays sounds through the audioPlayer object's changeSoundWithScene.
 */
using UnityEngine;

public class carSelect : MonoBehaviour {
	string carName = "PlayerCar1";
	int currentNum=1;
	bool goRace = true;
	public GUISkin skin;
	/// <summary>
	/// Indexed by currentNum, 1 to 6, so index 0 is not used by moveCar.
	/// </summary>
	public Texture[] details = new Texture[10];
	public Texture nextBtn;
	public Texture prevBtn;
	public Texture selectBtn;
	public Texture backBtn;
	public Texture counterTex;
	public Texture loading;
	public GameObject[] cars = new GameObject[7];
	string currentCar;
	Texture carDetails;
	bool showWindow=false;
	Rect windowRect;
	string activeCarName;
	int mode;
	bool showLock;
	bool loadingB;

	// Use this for initialization
	void Start () {
		carDetails = details[1];
		mode = PlayerPrefs.GetInt("mode");
		// The selection resets to car 1 each time this scene starts.
		PlayerPrefs.SetString("playerSelect","PlayerCar1");
		currentNum =1;
		currentCar = "car2";
		Time.timeScale=1;
		// The swipe detector is set up for Left and Right, both of which detectedSwipe handles.
		UISwipeDetector s = UISwipeDetector.create( new Rect( 0, 0, Screen.width, Screen.height ), SwipeDirection.Left | SwipeDirection.Right );
		s.onSwipe += detectedSwipe;

	}
	void detectedSwipe( UISwipeDetector sender, SwipeDirection direction )
	{
		switch(direction)
		{
		// A right swipe goes to the previous car and a left swipe to the next.
		case SwipeDirection.Right:
		prev();
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("swipe");
			break;
		case SwipeDirection.Left:
				next();
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("swipe");
			break;
		}
	}

	void Update()
	{
		activeCarName = PlayerPrefs.GetString("playerSelect");
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
			Application.LoadLevel(0);
		}
	}

	void prev () {
		if(currentNum>1)
		{
			currentNum--;
			moveCar(currentNum);
		}
	}
	void next () {
		if(currentNum<6)
		{
			currentNum++;
			moveCar(currentNum);

		}
	}
	void moveCar (int num) {

		PlayerPrefs.SetString("playerSelect","PlayerCar"+num.ToString());
		carDetails = details[num];
		// Scene objects named car1Pos through car6Pos must exist; the group moves there over 2
		// seconds.
		iTween.MoveTo(GameObject.Find("cars"),GameObject.Find("car"+num.ToString()+"Pos").transform.position,2);
		cars[num].SetActiveRecursively(true);
		currentCar = "car" + num.ToString();
		showLock =false;
		goRace=true;

	}
	void Select()
	{
		if(goRace)
		{
			// On the first run, Select sets the flag and opens help instead of starting a race.
			if(!PlayerPrefs.HasKey("FTS"))
			{
				PlayerPrefs.SetString("FTS","true");
				Application.LoadLevel("help");

			}
			else if(mode==0)
			{
				Application.LoadLevel("motoRacing");
			}
			else if(mode==1)
			{
				Application.LoadLevel("motoRacingKid");
			}
			else
			{
				// Any mode other than 0 or 1 loads policeMode.
				Application.LoadLevel("policeMode");
			}



		}
	}


	void OnGUI()
	{
		GUI.skin = skin;
		float wid = Screen.width;
		float hei = Screen.height;
		if(GUI.Button(new Rect(wid-nextBtn.width-10,hei/2,nextBtn.width,nextBtn.height),nextBtn))
		{
			next();
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
		}
		if(GUI.Button(new Rect(10,Screen.height/2,prevBtn.width,prevBtn.height),prevBtn))
		{
			prev();
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
		}
		// The rectangle scales with the screen: at 1280×720 it is about 707, 562, 441 by 61.
		if(goRace && GUI.Button(new Rect(wid/1.81f,hei/1.28f,wid/2.9f,hei/11.87f),selectBtn))
		{
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
			Select();
			loadingB=true;
		}
		if(GUI.Button(new Rect(wid/14.42f,hei/1.28f,wid/2.9f,hei/11.87f),backBtn))
		{
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
			Application.LoadLevel(0);
			loadingB=true;
		}
		//details
		GUI.DrawTexture(new Rect(0,Screen.height-90,Screen.width,100),carDetails);
		// The skin is removed so the box behind the counter uses the default style, then restored.
		GUI.skin = null;
		GUI.Box(new Rect(5,100,160,40),"");
		GUI.skin = skin;
		GUI.DrawTexture(new Rect(5,100,160,40),counterTex);
		GUI.Box(new Rect(5,100,160,40),""+PlayerPrefs.GetInt("coins"));
		// Once Select or Back is pressed, the loading image is drawn centred.
		if(loadingB)
		{
			GUI.DrawTexture(new Rect(wid/2-100,hei/2-100,200,200),loading);
		}


	}

}
