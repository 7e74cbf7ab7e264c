/*
 * One static flag per game level, all false at start.
 */
using UnityEngine;

public class GameCenterEventListener : MonoBehaviour {
	//每关是否有未提交的新纪录
	public static bool[] iHaveNewHights = new bool[Common.GAME_LEVEL_NUM];
}
