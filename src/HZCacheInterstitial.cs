using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Fetches an interstitial, logs a message and finishes in the same frame.
/// </summary>
[ActionCategory("Advertising")]
[Tooltip("CAche HeyZap ")]
public class HZCacheInterstitial : FsmStateAction
{

	
	public HZCacheInterstitial()
	{}
	
	
	public override void OnEnter()
	{
		Heyzap.HZInterstitialAd.Fetch();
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
