/*
 * PlayMaker action that asks Heyzap to show an interstitial on entry, logs a line and finishes
 * within the same call.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Advertising")]
[Tooltip("Show HeyZap ")]
public class HZShowInterstitial : FsmStateAction
{

	
	public HZShowInterstitial()
	{}
	
	
	public override void OnEnter()
	{		
		Heyzap.HZInterstitialAd.Show();
		Debug.Log("@@@@@@ Heyzap Initialized");

		Finish();
	}
	
	
	public override void OnExit()
	{
	}
	
	
	public override void Reset()
	{
		
	}
}
