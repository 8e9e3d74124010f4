/*
 * Moves the player forward along local z with Translate once a 3-second start delay has passed,
 * and steers it inside an x band of plus or minus 0.9. Holding the up arrow on desktop, or the
 * joystick pad on Android, eases speed toward 9 and refreshes policeTime. In mode 2, policeTime
 * falling to 1 or below raises callPolice and spawns one police car behind the player. The static
 * fields dead, shield, callPolice and policeX are shared with other scripts, and carCollision sets
 * dead and shield. Outside mode 1, an active shield runs out after 5 seconds.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	
	public AudioClip normalSpeed;
	public AudioClip highSpeed;
	public AudioClip crash;
	public Joystick accelPad;
	public GameObject rocket;
	public GameObject shieldObj;
	float shieldTime;
	public static bool shield;
	Vector3 movement;
	public static float speed=6f;
	Vector3 smoothSideMov;
	public static bool dead=false;
	bool go;
	/// <summary>
	/// Seconds left before movement starts; Update counts this down and then sets go.
	/// </summary>
	float goT=3;
	public static bool callPolice;
	bool polGen;
	int mode;
	public static float policeX;
	public Transform policePrefab;
	Vector3 polPos;
	public float policeTime;
	float forwardSpeed=1;
	
	void Start () 
	{
		// Mode 2 enables police spawning; mode 1 skips the shield timer.
		mode = PlayerPrefs.GetInt("mode");
		dead = false;
		movement.z = speed;
		forwardSpeed = speed;
		

	}
	void Update()
	{

		
		// The pref is read as an int and used directly as the volume, so 0 mutes the player's
		// audio.
		audio.volume = PlayerPrefs.GetInt("audioLis");
		
		if(!go)
		{
			goT-=Time.deltaTime;
			if(goT<=0)
			{
				go=true;
			}
		}
		// The crash clip plays without looping, and only when the audioLis pref is 1.
		if(dead && PlayerPrefs.GetInt("audioLis")==1)
		{
			audio.clip = crash;
			audio.loop = false;
			if(!audio.isPlaying)
			{
				audio.Play();
			}
		}
		if(!dead && go)
		{
			if(mode==2)
			{
				policeX = transform.position.x;
				// Boosting sets policeTime to 3, and it counts down only while not boosting, so
				// police are called about 2 seconds after boost is released, when it reaches 1.
				if(policeTime<=1)
				{
					if(!callPolice)
					{
						callPolice=true;
					}
					// polGen allows one spawn per window; it is cleared only once policeTime rises
					// above 1 again.
					if(!polGen)
					{
						callPoliceF();
					}
				}
				else
				{
					if(callPolice)
					{
						callPolice=false;
					}
					polGen=false;

				}
			}
			if(Application.platform != RuntimePlatform.Android )
			{

				// Translate works in local space by default, so movement follows the yaw set
				// below.
				transform.Translate(movement*Time.deltaTime);
				if(Input.GetKey(KeyCode.UpArrow))
				{
					rocket.SetActiveRecursively(true);
					policeTime=3;
					// Eases forwardSpeed toward 9 while boosting. Releasing the key sets it straight back
					// to the base speed with no ease-out.
					forwardSpeed = Mathf.Lerp (forwardSpeed,9,Time.deltaTime*1.2f);
					movement.z = forwardSpeed;
					audio.clip = highSpeed;
					if(!audio.isPlaying)
					{
						audio.Play ();
					}
				}
				else
				{
					rocket.SetActiveRecursively(false);
					if(policeTime>0)
					{
						policeTime-=Time.deltaTime;
					}
					forwardSpeed = speed;
					movement.z = speed;
					audio.clip = normalSpeed;
					if(!audio.isPlaying)
					{
						audio.Play ();
					}

				}
				// The yaw eases toward the Horizontal axis times 20 degrees, which tilts the model
				// while steering.
				smoothSideMov.y = Mathf.LerpAngle(smoothSideMov.y,Input.GetAxis("Horizontal")*20,Time.deltaTime*5);
				transform.eulerAngles = smoothSideMov;
				// Inside the band, input drives x; past 0.9 on either side, x is forced back
				// toward the centre at 1 unit per second. At exactly plus or minus 0.9, movement.x
				// keeps its last value.
				if(transform.position.x<0.9f)
				{
					if(transform.position.x>-0.9f)
					{
					movement.x = Input.GetAxis("Horizontal");
					}
				}
				if(transform.position.x>0.9f)
				{
					movement.x=-1;
				}
				if(transform.position.x<-0.9f)
				{
					movement.x=1;
				}


			}
			//android
			else
			{
				
				transform.Translate(movement*Time.deltaTime);
				if(accelPad.IsFingerDown())
				{
					rocket.SetActiveRecursively(true);
					policeTime=3;
					forwardSpeed = Mathf.Lerp (forwardSpeed,9,Time.deltaTime*1.2f);
					movement.z = forwardSpeed;
					audio.clip = highSpeed;
					if(!audio.isPlaying)
					{
						audio.Play ();
					}
				}
				if(!accelPad.IsFingerDown())
				{
					rocket.SetActiveRecursively(false);
					if(policeTime>0)
					{
						policeTime-=Time.deltaTime;
					}
					forwardSpeed = speed;
					movement.z = speed;
					audio.clip = normalSpeed;
					if(!audio.isPlaying)
					{
						audio.Play ();
					}
				}
				// Android steering uses accelerometer x, scaled by 3.5 for sideways movement and
				// by 40 for yaw.
				float moveHorizontal = Input.acceleration.x;
				smoothSideMov.y = Mathf.LerpAngle(smoothSideMov.y,moveHorizontal*40,Time.deltaTime*4.5f);
				transform.eulerAngles = smoothSideMov;
				if(transform.position.x<0.9f)
				{
					if(transform.position.x>-0.9f)
					{
						movement.x=moveHorizontal*3.5f;
					}
				}
				if(transform.position.x>0.9f)
				{
					movement.x=-1;
				}
				if(transform.position.x<-0.9f)
				{
					movement.x=1;
				}


			}
		}
	// When the shield runs out, both Player.shield and carCollision.shield are cleared.
	if(mode!=1)
	{
	
	if(shield)
	{
		shieldObj.SetActive(true);
		shieldTime+=Time.deltaTime;
		if(shieldTime>5f)
		{
			shield=false;
			carCollision.shield=false;
			shieldTime=0f;
			shieldObj.SetActive(false);
		}
	}
	}
	}
	/// <summary>
	/// polGen is set first so later frames in the same window skip spawning. The police car appears
	/// at the player's x, at y 0.3, 10 units behind. Levels 4, 6 and 9 also count calls in the
	/// callPolice pref.
	/// </summary>
	void callPoliceF()
	{
		polGen=true;
		polPos.x = policeX;
		polPos.y=0.3f;
		polPos.z = transform.position.z-10;

		Instantiate(policePrefab, polPos, Quaternion.identity);
		int currentL = PlayerPrefs.GetInt("currentLevel");
		if(currentL == 4 || currentL == 6 || currentL==9)
		{
			PlayerPrefs.SetInt("callPolice",PlayerPrefs.GetInt("callPolice")+1);
		}

	}
}
