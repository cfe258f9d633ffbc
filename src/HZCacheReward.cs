using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Logs a message and finishes in the same frame; no Heyzap call is made.
/// </summary>
[ActionCategory("Advertising")]
[Tooltip("CAche HeyZap reward ")]
public class HZCacheReward : FsmStateAction
{

	
	public HZCacheReward()
	{}
	
	
	public override void OnEnter()
	{
		Debug.Log("@@@@@@ Heyzap reward Cached");

		Finish();
	}
	
	
	public override void OnExit()
	{
	}
	
	
	public override void Reset()
	{
		
	}
}
