/*
 * Component with empty visibility callbacks; showing or hiding it does nothing.
 */
using UnityEngine;

public class False : MonoBehaviour {
	
	
	void OnBecameVisible() 
    {
    }
 
    void OnBecameInvisible() 
    {
    }
}
