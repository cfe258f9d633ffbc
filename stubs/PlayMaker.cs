// Stand-in for the PlayMaker FSM add-on: only what the actions and the script call.
// Events are logged by name, not sent to any state machine.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(string category)
		{}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{}
	}

	public class FsmEvent
	{
		public string Name;

		public FsmEvent(string name)
		{
			Name = name;
		}
	}

	public class Fsm
	{
		public void Event(FsmEvent fsmEvent)
		{
			if (fsmEvent != null)
				Debug.Log("Event: " + fsmEvent.Name);
		}
	}

	public abstract class FsmStateAction
	{
		public Fsm Fsm = new Fsm();
		public bool Finished;

		public virtual void OnEnter() {}
		public virtual void OnUpdate() {}
		public virtual void OnExit() {}
		public virtual void Reset() {}

		public void Finish()
		{
			Finished = true;
		}
	}

	public class FsmString { public string Value; }
	public class FsmInt { public int Value; }
	public class FsmFloat { public float Value; }

	public class FsmVariables
	{
		public static FsmVariables GlobalVariables = new FsmVariables();

		Dictionary<string, FsmInt> ints = new Dictionary<string, FsmInt>();
		Dictionary<string, FsmFloat> floats = new Dictionary<string, FsmFloat>();

		public FsmInt GetFsmInt(string name)
		{
			return Get(ints, name);
		}

		public FsmFloat GetFsmFloat(string name)
		{
			return Get(floats, name);
		}

		static T Get<T>(Dictionary<string, T> variables, string name) where T : new()
		{
			T variable;
			// A missing name gets a new zero variable here; PlayMaker returns null instead.
			if (!variables.TryGetValue(name, out variable))
				variables[name] = variable = new T();
			return variable;
		}
	}
}

public class PlayMakerFSM
{
	public static void BroadcastEvent(string fsmEventName)
	{
		Debug.Log("BroadcastEvent: " + fsmEventName);
	}
}
