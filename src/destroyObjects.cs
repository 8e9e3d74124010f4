using UnityEngine;

public class destroyObjects : MonoBehaviour {

	Transform destroyPosition;
	
	// Use this for initialization
	void Start () 
	{
		destroyPosition = GameObject.Find("Main Camera").transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Removes the object once it is more than 10 units behind the object named "Main Camera"
		// along z.
		if(transform.position.z < destroyPosition.position.z-10)
		{
			Destroy(gameObject);
		}
	}
}
