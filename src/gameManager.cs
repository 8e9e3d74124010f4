using UnityEngine;

public class gameManager : MonoBehaviour {
	public static bool go;
	public static bool pause;
	public static float time1;
	public static float maxVelocity = 50;
	public static int lapNum;
	public static int coins;
	public static int score;
	public static int timerM;
	public static int timerS;
	float raceTime;

	/// <summary>
	/// Statics outlive scenes, so each race starts from zero; coins go on from the saved count.
	/// </summary>
	void Start () 
	{
		score = 0;
		timerM = 0;
		timerS = 0;
		lapNum = 0;
		coins = PlayerPrefs.GetInt("coins");
	}

	void Update () 
	{
		// The clock and the score run only while racing: 10 points for each whole second.
		if(go && !carCollision.carDead)
		{
			raceTime += Time.deltaTime;
			timerM = (int)(raceTime / 60);
			timerS = (int)(raceTime % 60);
			score = (int)raceTime * 10;
		}
	}
}
