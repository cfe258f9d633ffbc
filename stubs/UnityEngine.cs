// Stand-in for the Unity engine: only what the scripts call. A coroutine runs to its end at once,
// waiting about a frame at each yield; an exception ends it and is logged as an error, as Unity does.
using System;
using System.Collections;
using System.Threading;

namespace UnityEngine
{
	public class WaitForEndOfFrame
	{
	}

	public class MonoBehaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			try
			{
				while (routine.MoveNext())
					Thread.Sleep(16);
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("ERROR: " + message);
		}
	}
}
