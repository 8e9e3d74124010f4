using UnityEngine;

public class missile_fire : MonoBehaviour {
	
	public GameObject missile;
	public float speed;
	public int destroyTime;
	
	/// <summary>
	/// Fires one missile forward from this object; it is removed destroyTime seconds later.
	/// </summary>
	public void gotMissile()
	{
		GameObject missileO = Instantiate(missile,transform.position,Quaternion.identity) as GameObject;
		missileO.rigidbody.AddForce(Vector3.forward*speed);
		Destroy(missileO,destroyTime);
	}
}
