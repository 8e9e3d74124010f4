/*
 * Pushes a car forward: Start lowers the rigidbody's centre of mass to y = -1, and each frame sets
 * drag to speed / 250 and a constant torque on both front wheels. A collision with a
 * "deadObj"-tagged object destroys the car.
 */
using UnityEngine;

public class computerCars : MonoBehaviour {
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	public float inputTorque = 1;
	
	private float EngineRPM = 0.0f;
	private Vector3 thisCOM;
	
	
	// Use this for initialization
	void Start () 
	{
		thisCOM = rigidbody.centerOfMass;
		thisCOM.y = -1;
		rigidbody.centerOfMass = thisCOM;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// For example, at 50 m/s the drag is 0.2.
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		
		FrontLeftWheel.motorTorque = 0.3f*inputTorque;
		FrontRightWheel.motorTorque = 0.3f*inputTorque;
		
	}
	
	void OnCollisionEnter(Collision obj)
	{
		if(obj.gameObject.CompareTag("deadObj"))
		{
			Destroy(gameObject);
		}
	}
}
