/*
 * Shows an exit button in the top-right corner only after an 8-second wait, and hides the loading
 * and text objects at that point; pressing it plays a click sound and quits.
 */
using UnityEngine;
using System.Collections;

public class closing : MonoBehaviour {
	
	public GUIStyle exitStyle;
	public GameObject loading,txt;
	public bool exit;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine("showExit");
	}
	
	void OnGUI () 
	{
		if(exit)
		{
			if(GUI.Button(new Rect(Screen.width - 65,5,59,59),string.Empty,exitStyle))
			{
				GameObject.Find("soundObject").GetComponent<changeSoundWithScene>().playSound("button");
		
				Application.Quit();
			}
		}
	}
	
	IEnumerator showExit()
	{
		yield return new WaitForSeconds(8);
		exit = true;
		loading.active = false;
		txt.active = false;
	}
}
