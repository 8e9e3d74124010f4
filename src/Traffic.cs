/*
 * Moves a traffic vehicle forward at 5 units per second until it is hit. Contact with Player
 * launches it with force and torque and destroys it after 3 seconds. A missile trigger hides it at
 * once, plays a sound, spawns smoke and increments PlayerPrefs counters. Fire triggers are
 * absorbed three times before the same destruction.
 */
using UnityEngine;

public class Traffic : MonoBehaviour {
	float speed=5;
	Vector3 movement;
	float lineTimeOut=10f;
	int currentLine;
	bool changeLine;
	int bonus=10;
	public GameObject smoke;
	int bullet=3;
	bool hitted;
	
	void Start()
	{
		movement.z = speed;
		
	}
	void LateUpdate()
	{
		if(!hitted)
		{
		transform.Translate(movement*Time.deltaTime);
		}
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.CompareTag("Player"))
		{
			// Turning off gravity and unfreezing rotation lets the force and torque toss the
			// vehicle.
			rigidbody.useGravity=false;
			rigidbody.freezeRotation=false;
			rigidbody.AddForce(new Vector3(0,1000,5000));
			rigidbody.AddTorque(Vector3.right*3000);
			Destroy(gameObject,3);
			hitted=true;
		}
	
		
		
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "missile")
		{
			Destroy(col.gameObject);
			if(gameObject.CompareTag("amb") && PlayerPrefs.GetInt("currentLevel")==11)
			{
				PlayerPrefs.SetInt("destroyAmb",PlayerPrefs.GetInt("destroyAmb")+1);
			}
			audio.Play();
			GameObject exp = Instantiate(smoke,transform.position,Quaternion.identity) as GameObject;
			Destroy(exp,3);
			if(PlayerPrefs.GetInt("currentLevel")==4)
			{
				PlayerPrefs.SetInt("destroyWithMissile",PlayerPrefs.GetInt("destroyWithMissile")+1);
			}
			PlayerPrefs.SetInt("destroySingleRace",PlayerPrefs.GetInt("destroySingleRace")+1);
			// Hiding the collider and renderers, instead of destroying the object now, lets the
			// sound play until Destroy runs 3 seconds later.
			gameObject.collider.enabled =false;
			gameObject.renderer.enabled=false;
			foreach(Renderer part in gameObject.GetComponentsInChildren<Renderer>()) part.enabled=false;
			Destroy(gameObject,3);
			
		}
		if(col.tag == "fire")
		{
			// bullet starts at 3, so the first three fire hits consume their projectile and the
			// fourth destroys the vehicle.
			if(bullet<1)
			{
				audio.Play();
				gameObject.collider.enabled =false;
				gameObject.renderer.enabled=false;
				foreach(Renderer part in gameObject.GetComponentsInChildren<Renderer>()) part.enabled=false;
				Destroy(gameObject,3);
				GameObject exp = Instantiate(smoke,transform.position,Quaternion.identity) as GameObject;
				Destroy(exp,3);
			}
			else
			{
			Destroy(col.gameObject);
			bullet--;
			}
		}
		
	}
}
