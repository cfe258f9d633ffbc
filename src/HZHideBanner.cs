/*
 * PlayMaker action that hides the Heyzap banner ad on entry, writes a log line and finishes in the
 * same call.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Advertising")]
[Tooltip("Show HeyZap ")]
public class HZHideBanner : FsmStateAction
{
	
	public HZHideBanner()
	{}
	
	
	public override void OnEnter()
	{		

		Heyzap.HZBannerAd.Hide();
		Debug.Log("@@@@@@ Heyzap banner");
		
		Finish();
	}
	
	
	public override void OnExit()
	{
	}
	
	
	public override void Reset()
	{
		
	}
}
