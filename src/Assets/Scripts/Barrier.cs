/*
 * Keeps a BarrierType value, reset to NONE on wake, and removes any springboard it overlaps:
 * touching a collider tagged as either springboard end makes the shared GameControl destroy that
 * collider's parent object.
 */
using UnityEngine;

public class Barrier : MonoBehaviour {
	BarrierType iType=BarrierType.NONE;
	GameControl main;
	// Use this for initialization
	public virtual void Awake () {
		main=(GameControl)GameObject.FindWithTag("GameControl").GetComponent("GameControl");
		iType=BarrierType.NONE;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	public virtual void SetDeadAction() {
	}
	public void SetBarrierType(BarrierType aType){
		iType=aType;
	}
	public BarrierType GetBarrierType(){
		return iType;
	}
	
   void OnTriggerEnter( Collider col ){
		if(col.gameObject.tag=="SBBack"||col.gameObject.tag=="SBFront") {
			if(main&&col&&col.transform.parent)
				main.DestroySpringBoard(col.transform.parent.gameObject);
		}

    }
	/// <summary>
	/// Repeats the enter check each physics step, so a springboard that was already overlapping
	/// when the trigger began is still removed.
	/// </summary>
	void OnTriggerStay( Collider col ){
		if(col.gameObject.tag=="SBBack"||col.gameObject.tag=="SBFront") {
			if(main&&col&&col.transform.parent)
				main.DestroySpringBoard(col.transform.parent.gameObject);
		}
		
    }
}
