using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Logs a message and finishes in the same frame; no Heyzap call is made.
/// </summary>
[ActionCategory("Advertising")]
[Tooltip("CAche HeyZap ")]
public class HZCacheInterstitial : FsmStateAction
{

	
	public HZCacheInterstitial()
	{}
	
	
	public override void OnEnter()
	{
		Debug.Log("@@@@@@ Heyzap Cached");
		
		Finish();
	}
	
	
	public override void OnExit()
	{
	}
	
	
	public override void Reset()
	{
		
	}

}
