/*
 * A pickup whose type decides where it goes when collected. Awake finds GameControl and GameGUI by
 * tag, sets the state to IDLE and attaches a GameObjectToScreenRect mover. Fly sets the state to
 * FLY and either aims the mover at a GUI rectangle or, for ITEM_LONG, hands the item to the fish
 * straight away. Update watches for the mover's arrival and then passes the item to
 * main.GetFish().GetItem.
 */
using System;
using UnityEngine;
[Serializable]
public class Item : MonoBehaviour
{
	public ItemType iType;

    private ItemState iState;

    private GameControl main;

    private GameObjectToScreenRect iAimRect;

    private GameGUI gameGUI;

    public Item()
	{
	}

    public virtual void Awake()
    {
        main = (GameControl)GameObject.FindWithTag("GameControl").GetComponent("GameControl");
        gameGUI = (GameGUI)GameObject.FindWithTag("GameGUI").GetComponent("GameGUI");
        this.iState = ItemState.IDLE;
        this.iAimRect = (GameObjectToScreenRect)gameObject.AddComponent("GameObjectToScreenRect");
    }

    public virtual void SetItemType(ItemType aType)
    {
        Transform iCaiDai;
        // Types other than the four that fly to GUI rects get their x rotation set to -90 and
        // their z rotation set to 180.
        if (aType != ItemType.ITEM_GOUYU & aType != ItemType.ITEM_TONGQIAN & aType != ItemType.ITEM_YINYUANBAO & aType != ItemType.ITEM_JINYUANBAO) 
        {
            Vector3 v = transform.localEulerAngles;
            v.x = -90;
            transform.localEulerAngles = v;
            Vector3 v3 = transform.localEulerAngles;
            v3.z = 180;
            transform.localEulerAngles = v3;
        }
        this.iType = aType;
        // ITEM_LONG and ITEM_YUWANG get a copy of main.caiDai parented to them, so it moves with
        // the item.
        if (this.iType == ItemType.ITEM_LONG | this.iType == ItemType.ITEM_YUWANG)
        {
            iCaiDai = (Transform)UnityEngine.Object.Instantiate(main.caiDai.transform, transform.position, Quaternion.Euler(new Vector3(270,0,0)));
            iCaiDai.parent = transform;
        }
    }

    public virtual ItemState GetState()
    {
        return this.iState;
    }

    public virtual void SetState(ItemState s)
    {
        this.iState = s;
    }

    public virtual ItemType GetItemType()
    {
        return this.iType;
    }

    public virtual void Update()
    {
        // Delivery for flying items happens here, once the mover reports that it is inside its
        // target rect.
        if (this.iState == ItemState.FLY & this.iAimRect.isComplete()) main.GetFish().GetItem(this);
    }

    public virtual void Fly()
    {
        this.iState = ItemState.FLY;
        var iType = GetItemType();
        // ITEM_YUWANG aims at a 100-pixel strip along the bottom of the screen. ITEM_GOUYU aims at
        // the speed-up rect, and the three coin types aim at the money rect. Any other type is set
        // to FLY with no aim, so its mover never starts.
        if (iType == ItemType.ITEM_YUWANG) this.iAimRect.setAim(new Rect(0, Screen.height - 100, Screen.width, 100)); else if (iType == ItemType.ITEM_LONG) main.GetFish().GetItem(this); else if (iType == ItemType.ITEM_GOUYU) this.iAimRect.setAim(this.gameGUI.GetSpeedUPRect()); else if (iType == ItemType.ITEM_TONGQIAN) this.iAimRect.setAim(this.gameGUI.GetMoneyRect()); else if (iType == ItemType.ITEM_YINYUANBAO) this.iAimRect.setAim(this.gameGUI.GetMoneyRect()); else if (iType == ItemType.ITEM_JINYUANBAO) this.iAimRect.setAim(this.gameGUI.GetMoneyRect());
    }

    public virtual void Main()
    {
    }
}
