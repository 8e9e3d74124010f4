/*
 * Keeps a single persistent instance: the first copy to Awake becomes Instance and survives scene
 * loads, and later copies destroy their own GameObjects.
 */
using UnityEngine;

public class MySingleton : MonoBehaviour {

	private static MySingleton instance = null;
	public static MySingleton Instance
	{
		get { return instance;}
	}
	void Awake () 
	{
		if (instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}
	
}
