/*
 * Splash screen that starts the intro movie in Start and asks for the main menu scene on every
 * Update. OnGUI draws a full-screen background with two textures centered on it, scaled by
 * Common.iScreenSize.
 */
using UnityEngine;

public class logo : MonoBehaviour {
	public Texture2D bg0,bg;
	public Texture2D[] conrents;
	// Use this for initialization
	public virtual void Awake () {
	}
	public virtual void Start(){
		iPhoneUtils.PlayMovie("xiyou.mp4", Color.black, iPhoneMovieControlMode.Full );
	}
	
	// Update is called once per frame
	public virtual void Update () {
		Common.LoadLevel("mainmenuScens");
	}
	
	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg0);
		GUI.DrawTexture(new Rect(Screen.width/2-bg.width/2*Common.iScreenSize,Screen.height/2-bg.height/2*Common.iScreenSize,bg.width*Common.iScreenSize,bg.height*Common.iScreenSize),bg);
		// Only the second entry of conrents is drawn, so the array needs at least two textures.
		GUI.DrawTexture(new Rect(Screen.width/2-conrents[1].width/2*Common.iScreenSize,Screen.height/2-conrents[1].height/2*Common.iScreenSize,conrents[1].width*Common.iScreenSize,conrents[1].height*Common.iScreenSize),conrents[1]);
	}
}
