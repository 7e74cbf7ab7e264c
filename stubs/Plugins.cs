// Stand-ins for the game's native plug-ins and script runtimes: Prime31 Game Center (GameCenterBinding),
// the Adunion ad SDK (AdunionUnityIns), Boo's RuntimeServices and the UnityScript.Lang namespace.
using System;
using System.Collections.Generic;

// Game Center: the player is never signed in; reported scores are kept per leaderboard id.
public static class GameCenterBinding
{
	public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
	public static void authenticateLocalPlayer() { }
	public static void reportScore(long score, string leaderboardId) { Scores[leaderboardId] = score; }
}

// The ad SDK: records the calls it gets.
public class AdunionUnityIns
{
	public static readonly AdunionUnityIns Instance = new AdunionUnityIns();
	public readonly List<string> Calls = new List<string>();
	public void InitAdunionInsCs() { Calls.Add("init"); }
	public void ShowFullScreenAdCs(string place) { Calls.Add("fullscreen " + place); }
	public void ShowBannerAdCs(int position) { Calls.Add("banner " + position); }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// The value when it already is of the type, else its elements converted one by one.
		public static object Coerce(object value, Type toType)
		{
			if (toType.IsInstanceOfType(value)) return value;
			Array from = (Array)value;
			Type element = toType.GetElementType();
			Array to = Array.CreateInstance(element, from.Length);
			for (int i = 0; i < from.Length; i++) to.SetValue(Convert.ChangeType(from.GetValue(i), element), i);
			return to;
		}
	}
}

namespace UnityScript.Lang
{
	// Holds the namespace that `using UnityScript.Lang;` names.
	public static class UnityBuiltins { }
}
