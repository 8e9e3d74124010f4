using UnityEngine;

/// <summary>
/// This component has no behaviour.
/// </summary>
public class SpeedControll : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
