/*
 * Tracks the player car's health and reacts to what it touches. Triggers grant a shield, count
 * laps, refill health, collect coins and give missiles. Hits from traffic, ambulances, police and
 * obstacles start minus, which removes 28 health or, once carDead is set, explodes, saves results
 * and loads endGame after 4 seconds. In modes 0 and 2, LateUpdate marks the car dead when health
 * drops below 5. Start resets the shared static state and unpauses time.
 */
using UnityEngine;
using System.Collections;

public class carCollision : MonoBehaviour {
	/// <summary>
	/// Start overwrites this with 140, so five hits reach 0: 140 − 28 × 5.
	/// </summary>
	public static float carHealth = 30f;
	Vector3 thisPos;
	public GameObject explosion;
	public AudioClip explosionSnd;
	public bool sleepVelocity;
	public static int mode;
	public static bool shield;
	public static bool carDead;

	void Start()
	{
		thisPos = transform.position;
		mode = PlayerPrefs.GetInt("mode");
		sleepVelocity = false;
		carHealth = 140f;
		carDead=false;
		gameManager.pause=false;
		Time.timeScale=1f;
	}
	void Update()
	{
		if(sleepVelocity==true)
		{
			// sleepVelocity never resets here, so Player.dead is reasserted every frame after
			// death.
			Player.dead=true;
		}
	}

	void OnTriggerEnter(Collider obj)
	{
		if(obj.tag == "shield")
		{
			Player.shield=true;
			shield = true;
			Destroy(obj.gameObject);
		}
		if(obj.gameObject.name=="changeLap")
		{
			gameManager.lapNum++;
		}
		if(obj.gameObject.CompareTag("heart"))
		{
			carHealth = 140f;
			Destroy(obj.gameObject);
		}
		if(obj.gameObject.CompareTag("coin"))
		{
			if(!AudioListener.pause)
			{
				obj.gameObject.audio.Play();
			}
			obj.gameObject.GetComponentInChildren<Renderer>().enabled=false;
			Destroy(obj.gameObject,2);
			gameManager.coins++;
		}
		if(obj.tag == "missileBonus")
		{
			GameObject.Find("misile").GetComponent<missile_fire>().gotMissile();
			Destroy(obj.gameObject);
		}
	
	}
	void LateUpdate()
	{

		if( mode == 2 || mode == 0)
		{
		// Example: after five hits health is 0, which is below 5, so this sets carDead and runs
		// minus again, this time exploding.
		if(carHealth<5 && !carDead)
		{
			carDead = true;
			StartCoroutine("minus");
		}
		}
	}

	void OnCollisionEnter(Collision obj)
	{
		if(obj.gameObject.tag=="traffics" || obj.gameObject.CompareTag("amb"))
		{
			if(!shield)
			{
			if(mode==0 ||mode==2 )
			{
				StartCoroutine("minus");
			}
			}
			if(PlayerPrefs.GetInt("currentLevel")==2 && PlayerPrefs.GetInt("mode")!=1)
			{
				// The 6thAch counter increases even while the shield blocks damage.
				PlayerPrefs.SetInt("6thAch",PlayerPrefs.GetInt("6thAch")+1);
			}
		}
		if(obj.gameObject.CompareTag("police"))
		{
			// Setting carDead before minus makes the police hit explode the car at once.
			carHealth = 0;
			carDead = true;
			StartCoroutine("minus");
		}
		if(obj.gameObject.CompareTag("deadObj"))
		{
			if(!shield)
			{
			StartCoroutine("minus");
			}
			// The car is pushed 0.3 toward the centre; at exactly x = 0 it is not moved.
			if(transform.position.x>0)
			{
				thisPos = transform.position;
				thisPos.x-=0.3f;
				transform.position = thisPos;
			}
			else if(transform.position.x<0)
			{
				thisPos = transform.position;
				thisPos.x+=0.3f;
				transform.position = thisPos;
			}
		}
	}
	/// <summary>
	/// Without carDead there is no yield, so this only subtracts 28 right away. With carDead, the
	/// subtraction runs only after the save and the LoadLevel call.
	/// </summary>
	IEnumerator minus()
	{
		if(carDead)
		{
			audio.clip = explosionSnd;
			if(!audio.isPlaying && !AudioListener.pause)
			{
				audio.Play();
			}
			sleepVelocity = true;
		Instantiate(explosion,transform.position,Quaternion.identity);
		yield return new WaitForSeconds(4);
		PlayerPrefs.SetInt("timerM",gameManager.timerM);
		PlayerPrefs.SetInt("timerS",gameManager.timerS);
		PlayerPrefs.SetInt("score",gameManager.score);
		// Integer division: a score of 1250 gives 12 × 5 = 60.
		PlayerPrefs.SetInt("bonus",(gameManager.score/100)*5);
		PlayerPrefs.SetInt("coins",gameManager.coins);
		Application.LoadLevel("endGame");
		}
		carHealth-=28;
	}
	void OnGUI()
	{
	}



}
