/*
 * Drives a Rigidbody car with wheel colliders while the static go flag, set by StartCounting, is
 * true. Each frame it publishes forward speed to Speedo, adds drag that grows with speed, derives
 * engine RPM from the front wheels and shifts gears. It then applies motor torque and steering,
 * either from the Android pad and accelerometer or from the C, V, X and B keys and the Horizontal
 * axis. Boost input refreshes policeTime to 3, and callPolice is raised once policeTime decays to
 * 1. carCollision.carDead gates sounds and steering, and gameManager.maxVelocity caps speed.
 */
using UnityEngine;

public class PlayerCar_Script : MonoBehaviour {
	public AudioClip normalSound;
	public AudioClip speedSound;
	public float EngineTorque = 600.0f; 
	public float MaxEngineRPM = 3000.0f; 
	public float MinEngineRPM = 1000.0f; 
	[HideInInspector]
	public static int CurrentGear = 0; 
	public float tiltSpeed;
	public float accel;
	public float moveSpeed;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	/// <summary>
	/// The steer angle applied on desktop when there is no horizontal input. It is small but not
	/// zero.
	/// </summary>
	float defaultSteer = 0.5f;
	
	public float[] GearRatio;
	float EngineRPM = 0.0f;
	
	Vector3 thisCOM;
	Vector3 thisVelocity;
	public float policeTime;

	public Joystick accelPad;
	public static bool callPolice;
	public static float policeX;
	
	public static bool go;




	void Start () 
	{
		thisVelocity = rigidbody.velocity;
		// Lowering the centre of mass to y = -1 makes the body less likely to roll over.
		thisCOM = rigidbody.centerOfMass;
		thisCOM.y = -1;
		rigidbody.centerOfMass = thisCOM;
	}

	void Update () 
	{
		if(go)
		{
		
			policeX = transform.position.x;
			// The dot product gives signed speed along the car's facing, which is negative when
			// reversing.
			float forwardVel = Vector3.Dot(rigidbody.velocity, transform.forward); 
			Speedo.speed = forwardVel;
			
			// Drag grows with speed: at 50 units per second it is 0.2.
			rigidbody.drag = rigidbody.velocity.magnitude / 250.0f;
			// Example: wheel rpms of 300 and 340 with a gear ratio of 4 give 320 × 4 = 1280.
			EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio[CurrentGear]; 
			ShiftGears(); 
			if(policeTime<=1)
			{
				callPolice=true;
			}
			else
			{
				callPolice=false;
				gameManager.time1=1f;
			}
		
			//android
			if(Application.platform == RuntimePlatform.Android )
			{
				if(!accelPad.IsFingerDown())
				{
					if(!carCollision.carDead)
					{
						audio.clip = normalSound;
						if(!audio.isPlaying && !AudioListener.pause)
						{
							audio.Play();
						}
					}
					accel=0.5f;
					defaultSteer = 0.5f;
					// thisVelocity keeps the x and y captured in Start, so this assignment also
					// resets lateral and vertical velocity to those values while z is set to 25.
					thisVelocity.z=25f;
					rigidbody.velocity= thisVelocity;
					if(policeTime>0)
					{
						policeTime-=Time.deltaTime;
					}
				}
				if(accelPad.IsFingerDown())
				{
					if(!carCollision.carDead)
					{
						audio.clip = speedSound;
					}
					if(!audio.isPlaying && !AudioListener.pause && !carCollision.carDead)
					{
						audio.Play();
					}
					policeTime=3;
					accel=1;
					defaultSteer = 0.8f;
					// Speed is only clamped when it is above the cap, never raised to it.
					if(rigidbody.velocity.z>gameManager.maxVelocity)
					{
						thisVelocity.z=gameManager.maxVelocity;
						rigidbody.velocity = thisVelocity;
					}


				}
				
				// Torque is divided by the gear ratio: 600 / 4 × 1 = 150.
				FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * accel; 
				FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * accel; 
				if(!carCollision.carDead)
				{
					float moveHorizontal = Input.acceleration.x;

					FrontLeftWheel.steerAngle =tiltSpeed*moveHorizontal;
					FrontRightWheel.steerAngle =tiltSpeed*moveHorizontal;
				}
			}
			//windows
			else
			{
				if(!carCollision.carDead)
				{
				// Several keys can be held together, and each applies in turn, so X and then B set
				// velocity last and win. V's else branch also runs while C, X or B are held.
				if(Input.GetKey(KeyCode.C))
				{
					accel=0.8f;
					defaultSteer = 0.8f;
					thisVelocity.z=gameManager.maxVelocity-10f;
					rigidbody.velocity= thisVelocity;
				}
				if(Input.GetKey(KeyCode.V))
				{
					audio.clip = speedSound;
					if(!audio.isPlaying && !AudioListener.pause)
					{
					audio.Play();
					}
					policeTime=3;
					accel=1.1f;
					defaultSteer = 1f;
					if(rigidbody.velocity.z>gameManager.maxVelocity)
					{
						thisVelocity.z=gameManager.maxVelocity;
						rigidbody.velocity = thisVelocity;
					}

				}
				else
				{
					audio.clip = normalSound;
					if(!audio.isPlaying && !AudioListener.pause)
					{
					audio.Play();
					}
					if(policeTime>0)
					{
						policeTime-=Time.deltaTime;
					}

					
				}
				if(Input.GetKey(KeyCode.X))
				{
					accel=0.1f;
					defaultSteer = 0.1f;
					thisVelocity.z=20f;
					rigidbody.velocity= thisVelocity;
					
				}
				if(Input.GetKey(KeyCode.B))
				{
				
					accel=0.4f;
					defaultSteer = 0.5f;
					thisVelocity.z = gameManager.maxVelocity/2;
					rigidbody.velocity= thisVelocity;

				}
				// Any nonzero Horizontal value steers by moveSpeed; exactly zero falls back to
				// defaultSteer.
				if(Input.GetAxis("Horizontal")>0 || Input.GetAxis("Horizontal")<0)
				{
					FrontLeftWheel.steerAngle =moveSpeed*Input.GetAxis("Horizontal");
					FrontRightWheel.steerAngle =moveSpeed*Input.GetAxis("Horizontal");
				}
				else
				{
						FrontLeftWheel.steerAngle =defaultSteer;
						FrontRightWheel.steerAngle =defaultSteer;
				}
					FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * accel; 
					FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * accel; 
					
				}
			}
		}
	
	}
	/// <summary>
	/// When RPM reaches the maximum, picks the first index, scanning from 0, whose ratio times the
	/// left wheel rpm stays under the maximum. When RPM falls to the minimum, picks the last index
	/// whose product exceeds the minimum. Example: ratios 4, 3, 2 with 800 rpm and a maximum of
	/// 3000 give 3200, then 2400, so gear 1. If no ratio qualifies, the gear is unchanged.
	/// </summary>
	void ShiftGears() 
	{
		int AppropriateGear = CurrentGear;
		
		if ( EngineRPM >= MaxEngineRPM ) 
		{
			for ( int i = 0; i < GearRatio.Length; i ++ ) 
			{
				if ( FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM ) 
				{
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		if ( EngineRPM <= MinEngineRPM ) 
		{
			AppropriateGear = CurrentGear;
			
			for ( int j = GearRatio.Length-1; j >= 0; j -- ) 
			{
				if ( FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM ) 
				{
					AppropriateGear = j;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
	}
}
