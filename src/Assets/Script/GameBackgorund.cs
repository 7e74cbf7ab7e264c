using UnityEngine;

[System.Serializable]
public class GameBackgorund : MonoBehaviour {
	
	public GameBackgorund () {
	
	}		
	// Use this for initialization
	public virtual void Awake () {
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	}
}
