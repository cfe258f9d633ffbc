using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Advertising")]
[Tooltip("Show HeyZap ")]
public class HZShowBanner : FsmStateAction
{

	
	public HZShowBanner()
	{}
	
	
	/// <summary>
	/// Only logs and finishes; nothing is shown by this action.
	/// </summary>
	public override void OnEnter()
	{		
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
