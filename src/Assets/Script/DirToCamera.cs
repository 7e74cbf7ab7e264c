/*
 * Keeps the object's up axis within the XY plane every frame, and offers a reset that zeroes the
 * x, y and z parts of its rotation quaternion, counting resets in a static shared by all
 * instances.
 */
using UnityEngine;

[System.Serializable]
public class DirToCamera : MonoBehaviour {
	GameObject gameCamera;
    [System.NonSerialized]
    public static int iResetCount;
	// Use this for initialization
	public virtual void Awake () {
		gameCamera=GameObject.FindWithTag("MainCamera");
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		// Dropping the z part of up and normalizing tilts the object only within the XY plane; if
		// up points straight along z, vec is zero and stays zero after normalizing.
		Vector3 vec=new Vector3(transform.up.x,transform.up.y,0);
		transform.up=vec.normalized;
	}
	public virtual void  ReSetRotation ()
    {
        Quaternion rot = transform.rotation;
        rot.x = 0;
        transform.rotation = rot;
        rot = transform.rotation;
        rot.y = 0;
        transform.rotation = rot;
        rot = transform.rotation;
        rot.z = 0;
        transform.rotation = rot;
        iResetCount++;
    }
}
