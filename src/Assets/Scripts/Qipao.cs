using UnityEngine;

public class Qipao : Barrier {
	Sprite2D sprite;
	// Use this for initialization
	public override void Awake() {
		sprite=(Sprite2D)gameObject.GetComponent("Sprite2D");
	}
	
	// Update is called once per frame
	public override void Update () {
		// Action 1 is set by SetDeadAction; destroy after it plays through, which never happens if
		// it loops.
		if(sprite.GetCurAction()==1&&sprite.isActionEnd())
			Destroy(gameObject);
		base.Update();
	}
	
	public override void SetDeadAction() {
		sprite.SetAction(1);
		base.SetDeadAction();
	}
}
