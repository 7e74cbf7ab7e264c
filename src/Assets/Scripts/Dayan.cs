/*
 * Moves an object sideways each frame at a fixed random height above the game camera, destroying
 * it once x passes ±16.2. SetDir places it 14–16 units out on the left or right side and pushes it
 * to z = 5.
 */
using UnityEngine;

public class Dayan : MonoBehaviour {
	public bool iDir=false;
	private float iSpeed=1;
	private float iOrgY;
	GameControl main;
	// Use this for initialization
	void Awake () {
		main=(GameControl)GameObject.FindWithTag("GameControl").GetComponent("GameControl");
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(iSpeed*Time.deltaTime,0,0);
		var newPos =transform.position;
		newPos.y = main.GetGamecamera().transform.position.y+iOrgY;
		transform.position = newPos;
		if(transform.position.x>16.2f||transform.position.x<-16.2f)
			Destroy(this.transform.gameObject);
	}
	
	public void SetDir(bool b) {
		iDir=b;
		float tmpX=Random.Range(14f,16f);
		if(iDir){
			var newPos =transform.position;
			newPos.x=-tmpX;
			transform.position = newPos;
		}else{
			var newPos =transform.position;
			newPos.x=tmpX;
			transform.position = newPos;
			// Update translates along local x, so flipping right sends an object started on the
			// right side leftward.
			transform.right=-transform.right;
		}
		iOrgY=Random.Range(8f,18f);
		
		var off =transform.position;
		off.z= 5;
		transform.position = off;
	}
}
