/*
 * Fires bullets forward from the "spawnPos" object while fire is held, but only when the selected
 * car is "PlayerCar3"; with any other car, holding fire shows a notice instead. On Android the
 * fire input comes from the shoot pad, and elsewhere from the B key.
 */
using UnityEngine;
using System.Collections;

public class firing : MonoBehaviour {
	
	Transform spawn;
	public GameObject bullet;
	public float speed;
	public float timeToFire;
	public bool fire;
	public bool show;
	public int destroyTime;
	public Joystick shootPad;
	public Font fnt;

	
	void Start()
	{
		
	}
	
	void Update () 
	{
		if(!spawn)
		{
			spawn = GameObject.Find("spawnPos").transform;
		}

		string playerName = PlayerPrefs.GetString("playerSelect");
		
		if(fire)
		{
			if(playerName=="PlayerCar3")
			{	
				// timeToFire grows only while fire is held, so shots come about every 0.3 s plus a
				// frame, and each bullet is destroyed after destroyTime seconds.
				if(timeToFire>0.3f)
				{
					GameObject bulletO = Instantiate(bullet,spawn.position,Quaternion.identity) as GameObject;
					bulletO.rigidbody.AddForce(Vector3.forward*speed);
					timeToFire = 0;
					Destroy(bulletO,destroyTime);
				}
				else
				{
					timeToFire+=Time.deltaTime;
				}
			}
			else
			{
				if(!show)
				{
					show = true;
				}
			}
		}
		
		if(Application.platform == RuntimePlatform.Android)
		{
			if(shootPad.IsFingerDown())
			{
				fire = true;
			}
			
			if(shootPad.IsFingerDown()==false)
			{
				fire = false;
			}
		}
		else
		{
			if(Input.GetKey(KeyCode.B))
			{
				fire = true;
			}
			if(Input.GetKeyUp(KeyCode.B))
			{
				fire = false;
			}		
		}
	}
	
	IEnumerator removePop()
	{
		yield return new WaitForSeconds(3);
		show = false;
	}
	
	void OnGUI()
	{
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;
		GUI.skin.box.font = fnt;
		
		if(show)
		{
			GUI.Box(new Rect(Screen.width/2-200,Screen.height/2,400,40),"Unlimited bullet fire. Only for TANK");
			// A new removePop starts on every GUI call while the notice shows; the first one to
			// finish hides it about 3 s after it appeared.
			StartCoroutine("removePop");
		}
	}
}
