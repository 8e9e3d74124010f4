using UnityEngine;

public class changeSoundWithScene : MonoBehaviour {
	
	public GUIStyle emptyStyle;
	public Texture muteTexture;
	public Texture  unmuteTexture;
	Texture volTexture;
	public bool isMute;
	public int audioLis;
	public GameObject playerO;
	public AudioClip swipeSound;
	public AudioClip buttonSound;
	
	/// <summary>
	/// Restores the saved mute state. "audioLis" 1 means sound on and any other stored value means
	/// muted. With no key yet, music volume defaults to 0.7 and sound is on, saved as "audioLis" 1.
	/// </summary>
	void Awake()
	{
		if(PlayerPrefs.HasKey("audioLis"))
		{
	    	audioLis = PlayerPrefs.GetInt("audioLis");
		
			if(audioLis == 1)
			{	
				volTexture = unmuteTexture;
				AudioListener.pause = false;
				isMute = false;
				audio.volume = PlayerPrefs.GetFloat("music");
			}
			else
			{
				volTexture = muteTexture;
				AudioListener.pause = true;
				audio.volume = 0;
				isMute = true;
			}
		}
		else
		{
			PlayerPrefs.SetFloat("music",0.7f);
			PlayerPrefs.SetInt("audioLis",1);
			volTexture = unmuteTexture;
			AudioListener.pause = false;
			isMute = false;
			audio.volume = PlayerPrefs.GetFloat("music");
		}
		
		
	}
	
	
	void OnGUI () 
	{
		float sw = Screen.width;
		float sh = Screen.height;
		
		
		// The mute toggle is drawn only in the "settings" scene.
		if(Application.loadedLevelName=="settings")
		{
			if(GUI.Button(new Rect(sw/1.25f,sh/1.14f,sw/6.5f,sh/10),volTexture,emptyStyle))
			{
				if(isMute == true)
				{
					isMute = false;
					volTexture = unmuteTexture;
					AudioListener.pause = false;
					PlayerPrefs.SetInt("audioLis",1);
					audio.volume = PlayerPrefs.GetFloat("music");
				}
				else
				{
					isMute = true;
					volTexture = muteTexture;
					AudioListener.pause = true;
					// Muting leaves audio.volume unchanged; pausing the listener silences output.
					PlayerPrefs.SetInt("audioLis",0);
				}
			}
		}
	}
	
	public void playSound(string sound)
	{
		// Plays only when "audioLis" is exactly 1. Unknown sound names are ignored.
		if(PlayerPrefs.GetInt("audioLis")==1)
		{
			AudioSource so = playerO.GetComponent<AudioSource>(); 
			switch(sound)
			{
			case "swipe":
				so.clip = swipeSound;
				so.Play();
				break;
				
			case "button":
				so.clip = buttonSound;
				so.Play();
				break;
			}
		}
	}
	
}
