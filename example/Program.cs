// Plays PlayMaker's part and no more: each argument names one state's action, which is created and
// entered in order as an FSM would. HZStart=ID sets the id; HZHasInterstitial gets the events HAVE_AD
// and NO_AD; InitWebService calls WebServiceScriptControl.InitWebService().
using System;
using HutongGames.PlayMaker;

static class Program
{
	static void Main(string[] args)
	{
		foreach (string arg in args)
		{
			string[] parts = arg.Split('=', 2);
			FsmStateAction action;
			switch (parts[0])
			{
			case "InitWebService":
				new WebServiceScriptControl().InitWebService();
				continue;
			case "HZStart":
				action = new HZStart { id = new FsmString { Value = parts.Length > 1 ? parts[1] : null } };
				break;
			case "HZHasInterstitial":
				action = new HZHasInterstitial { haveAdtoShow = new FsmEvent("HAVE_AD"), noAdtoShow = new FsmEvent("NO_AD") };
				break;
			default:
				action = (FsmStateAction)Activator.CreateInstance(typeof(HZStart).Assembly.GetType(parts[0], true));
				break;
			}
			action.OnEnter();
			action.OnExit();
		}
	}
}
