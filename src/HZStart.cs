/*
 * PlayMaker action that starts a Heyzap session with id, logs and finishes in the same call.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Advertising")]
[Tooltip("Initialize HeyZap Session")]
public class HZStart : FsmStateAction
{
	
	/// <summary>
	/// Must be assigned before the state is entered, because OnEnter reads its Value.
	/// </summary>
	public FsmString id;
	
	
	public HZStart()
	{}
	
	
	public override void OnEnter()
	{		
		Heyzap.HeyzapAds.Start(id.Value,0);
		Debug.Log("@@@@@@ Heyzap Initialized");

		Finish();
	}
	
	
	public override void OnExit()
	{
	}
	
	
	public override void Reset()
	{
		id= null;
	}
}
