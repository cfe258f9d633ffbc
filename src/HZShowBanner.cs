/*
 * PlayMaker action in the Advertising category that shows the Heyzap banner using default show
 * options.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Advertising")]
[Tooltip("Show HeyZap ")]
public class HZShowBanner : FsmStateAction
{

	
	public HZShowBanner()
	{}
	
	
	/// <summary>
	/// Shows a banner, logs and finishes.
	/// </summary>
	public override void OnEnter()
	{		
		// A new, unmodified options object is passed on every entry.
		Heyzap.HZBannerAd.ShowWithOptions(new Heyzap.HZBannerShowOptions());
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
