/*
 * Loading scene shown between levels. OnGUI draws a full-screen backdrop, then a centred frame and
 * content image scaled by Common.iScreenSize. The first Update unloads unused assets and loads
 * Common.iNextScenes. The static iConrentsIndex chooses the content image and carries over between
 * loads; AddConrentsIndex advances it.
 */
using System;
using UnityEngine;
[Serializable]
public class Loading : MonoBehaviour
{
	public Texture2D bg0;

	public Texture2D bg;

	public Texture2D[] conrents;

	[NonSerialized]
	public static int iConrentsIndex;

	public Loading()
	{
	}

	static Loading()
	{
	}

    public virtual void Awake()
    {
    }

    public virtual void Update()
    {
        Resources.UnloadUnusedAssets();
        Application.LoadLevel(Common.iNextScenes);
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg0);
        // Centres the image. With a screen width of 800, bg width 400 and scale 1, x = 400 - 200 =
        // 200.
        GUI.DrawTexture(new Rect(Screen.width / 2 - bg.width / 2 * Common.iScreenSize, Screen.height / 2 - bg.height / 2 * Common.iScreenSize, bg.width * Common.iScreenSize, bg.height * Common.iScreenSize), bg);
        GUI.DrawTexture(new Rect(Screen.width / 2 - conrents[iConrentsIndex].width / 2 * Common.iScreenSize, Screen.height / 2 - conrents[iConrentsIndex].height / 2 * Common.iScreenSize, conrents[iConrentsIndex].width * Common.iScreenSize, conrents[iConrentsIndex].height * Common.iScreenSize), conrents[iConrentsIndex]);
    }

    public static void  AddConrentsIndex()
    {
        iConrentsIndex++;
        // Wraps after 3, so the index cycles 0 to 3 and conrents needs at least four textures.
        if (iConrentsIndex > 3) iConrentsIndex = 0;
    }

    public virtual void  Main()
    {
    }
}
