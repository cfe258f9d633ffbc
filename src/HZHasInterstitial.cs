/*
 * Checks whether a Heyzap interstitial is available, logs the result and fires either haveAdtoShow
 * or noAdtoShow. The check runs in OnEnter and, when everyFrame is set, again in every OnUpdate,
 * so the chosen event may be sent repeatedly.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Advertising")]
[Tooltip("Call Interstitial Ad")]
public class HZHasInterstitial: FsmStateAction
{	
	[Tooltip("Have Ad To Show")]
	public FsmEvent haveAdtoShow;
	
	[Tooltip("Dont have Ad To Show")]
	public FsmEvent noAdtoShow;
	
	
	/// <summary>
	/// When false, the action finishes right after the single check made on entry.
	/// </summary>
	public bool everyFrame;

	public HZHasInterstitial()
	{}
	
	/// <summary>
	/// Availability is checked on entry, and exactly one of the two events is sent.
	/// </summary>
	public override void OnEnter()
	{
		CheckStatus();
		if(!everyFrame)
		{
			Finish();
		}
	}
	
	public override void OnUpdate()
	{
		CheckStatus();
	}
	
	void CheckStatus()
	{
		if (Heyzap.HZInterstitialAd.IsAvailable()){
			Debug.Log("@@ HAS HZ interstitial to show :)");
			Fsm.Event(haveAdtoShow);
		}
		else
		{
			Debug.Log("@@ NO HZ interstitial to show :(");
			Fsm.Event(noAdtoShow);
		}
	}
	
	public override void OnExit()
	{
	}
	
	public override void Reset()
	{
		haveAdtoShow = null;
		noAdtoShow= null;
		everyFrame = false;
	}
}
