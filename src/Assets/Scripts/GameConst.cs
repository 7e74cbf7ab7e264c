/*
 * Shared enums for barrier kinds, item kinds and states, menu screens and level progress, each
 * marked serializable so fields of these types can be saved with the object.
 */
using System;
using UnityEngine;
[System.Serializable]
public enum BarrierType
{
	/// <summary>
	/// NONE is pinned to zero, so a default-initialized BarrierType field reads as no barrier.
	/// </summary>
	NONE = 0 ,
	UP,
	DOWN,
	ALL
} ;

[System.Serializable]
public enum ItemState
{
	IDLE ,
	FLY
};

[System.Serializable]
public enum ItemType
{
	ITEM_LONG = 0,
	ITEM_YUWANG,
	ITEM_GOUYU,
	ITEM_TONGQIAN,
	ITEM_YINYUANBAO,
	ITEM_JINYUANBAO
} ;

[System.Serializable]
public enum MenuState
{
	STATE_MAIN ,
	STATE_LEVEL_SELECTED ,
	STATE_MODEL_SELECTED ,
	STATE_SHOP ,
	STATE_HELP ,
	STATE_TOP ,
	STATE_EXIT ,
	STATE_MOREGAME ,
	STATE_SET ,
	STATE_SELECT_FISH ,
	STATE_LEVEL ,
	STATE_PINGJIA
} ;

[System.Serializable]
public enum GAME_LEVEL_STATE
{
	LOCK ,
	OPEN ,
	COMPLETE ,
	PERFECT ,
}
