/*
 * Plays a flipbook on the renderer's material, choosing the frame from elapsed time.
 */
using System;
using UnityEngine;
[Serializable]
public class MainMenuBackground : MonoBehaviour
{
	public Texture[] backgrounFrame;

	public int framesPerSecond;

	public MainMenuBackground()
	{
		framesPerSecond = 10;
	}

    public virtual void Update()
    {
        // Example: at 10 fps with 8 frames and Time.time 2.35, 23.5 % 8 = 7.5, which gives frame
        // 7.
        var index = (int)(Time.time * framesPerSecond % this.backgrounFrame.Length);
        // Assigns the texture only when the frame changes.
        if (renderer.material.mainTexture != this.backgrounFrame[index]) renderer.material.mainTexture = this.backgrounFrame[index];
    }

    public virtual void Main()
    {
    }
}
