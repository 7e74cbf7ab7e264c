using UnityEngine;

/// <summary>
/// Update is empty, so this component adds no per-frame behaviour.
/// </summary>
public class Boss : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
	}
}
