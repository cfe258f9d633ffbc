using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Fetches a rewarded ad, logs a message and finishes in the same frame.
/// </summary>
[ActionCategory("Advertising")]
[Tooltip("CAche HeyZap reward ")]
public class HZCacheReward : FsmStateAction
{

	
	public HZCacheReward()
	{}
	
	
	public override void OnEnter()
	{
		Heyzap.HZIncentivizedAd.Fetch();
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
