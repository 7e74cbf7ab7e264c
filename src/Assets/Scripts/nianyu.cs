/*
 * Starts hidden until Begin launches it upward from the death line at a random x. While the game
 * runs, its y is shifted by GetFishMoveH as it rises, and extra downward speed is added as it
 * falls. It hides itself once it drops 10 units below the death line.
 */
using UnityEngine;

public class nianyu : MonoBehaviour {
	GameControl main;
	public virtual void Awake () {
		main=	(GameControl)GameObject.FindWithTag("GameControl").GetComponent("GameControl");
		gameObject.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(main.iState==GameControl.GameState.STATE_RUN)
		{
			if(rigidbody.velocity.y>0)
				transform.position=new Vector3(transform.position.x,transform.position.y+main.GetFishMoveH(),transform.position.z);
			else
				rigidbody.velocity=new Vector3(rigidbody.velocity.x,rigidbody.velocity.y-100*Time.deltaTime,rigidbody.velocity.z);
			if(transform.position.y<main.GetDeadY()-10)
				gameObject.SetActiveRecursively(false);
		}
	}
	
	public virtual void Begin()
	{
		gameObject.SetActiveRecursively(true);
		transform.position=new Vector3(transform.position.x,main.GetDeadY(),transform.position.z);
		// Zeroing the velocity before AddForce keeps an earlier launch from carrying over.
		rigidbody.velocity=new Vector3(0,0,0);
		rigidbody.AddForce(new Vector3(0,860,0),ForceMode.Force);
		transform.position=new Vector3(Random.Range(-10f,10f),transform.position.y,transform.position.z);
	}
}
