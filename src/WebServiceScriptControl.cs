/*
 * Fetches a remote setup string when InitWebService starts the coroutine, and copies seven parsed
 * values into PlayMaker global variables: four ints, then three floats. The coroutine checks the
 * request every frame until it is done. It then either logs a transport error, skips a non-200
 * status, logs a parse error, or writes the globals. WEBSERVICE_LOADED is broadcast after every
 * one of these outcomes, so listening FSMs go on whether or not any value changed.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

using HTTP;
using HutongGames.PlayMaker;

public class WebServiceScriptControl : MonoBehaviour 
{
	/// <summary>
	/// Each call starts a separate coroutine and a separate request. Nothing here stops two
	/// requests from running at once.
	/// </summary>
	public void InitWebService()
	{
		StartCoroutine( GetSetupOptions() );
	}

    IEnumerator GetSetupOptions()
    {
		string url = "http://games.example/drone/android/setup2.php";

		HTTP.Request theRequest = new HTTP.Request( "GET", url );
		theRequest.Send();
		
		// There is no timeout. A request that never reports done leaves the coroutine waiting, and
		// the event is never broadcast.
		while( !theRequest.isDone ) 
		{
			yield return new WaitForEndOfFrame();
		}
		
		if( theRequest.exception != null ) 
		{
			Debug.LogError("HTTP ERROR: " + theRequest.exception);
            // The event still goes out on a transport error, and the globals keep whatever values
            // they held before.
            PlayMakerFSM.BroadcastEvent("WEBSERVICE_LOADED");
		}
		else 
		{
			HTTP.Response theResponse = theRequest.response;
			
			if( Debug.isDebugBuild )
				Debug.Log("STATUS: " + theResponse.status);

			// Only status 200 is handled. Any other status falls through to the broadcast below
			// with the globals untouched.
			switch( theResponse.status ) 
			{
			case 200:
                // The body must hold at least seven '*'-separated fields, ints in 0-3 and floats
                // in 4-6 with a '.' decimal point. Fewer fields or a failed parse is logged, and
                // WEBSERVICE_LOADED is still broadcast after the switch.
                try
                {
                    // For example, "1*0*1*0*30.5*2.0*1.5" sets SPLASH_AD to 1 and AD_TIMER to
                    // 30.5. Any fields after index 6 are ignored.
                    string[] stringArray = theResponse.Text.Split( '*' );

                    // The floats are parsed before any global is written, so a bad float leaves every
                    // global unchanged. A bad int can leave the ints before it already updated.
                    float adTimer = float.Parse( stringArray[4], CultureInfo.InvariantCulture );
                    float pillarSpeed = float.Parse( stringArray[5], CultureInfo.InvariantCulture );
                    float pillarSpawn = float.Parse( stringArray[6], CultureInfo.InvariantCulture );

                    FsmVariables.GlobalVariables.GetFsmInt( "SPLASH_AD" ).Value = int.Parse( stringArray[0] );
                    FsmVariables.GlobalVariables.GetFsmInt( "GAME_OVER_AD" ).Value = int.Parse( stringArray[1] );
                    FsmVariables.GlobalVariables.GetFsmInt( "MORE_GAMES" ).Value = int.Parse( stringArray[2] );
                    FsmVariables.GlobalVariables.GetFsmInt( "ALT_ADS" ).Value = int.Parse( stringArray[3] );
                    FsmVariables.GlobalVariables.GetFsmFloat( "AD_TIMER" ).Value = adTimer;
                    FsmVariables.GlobalVariables.GetFsmFloat( "PILLAR_SPEED" ).Value = pillarSpeed;
                    FsmVariables.GlobalVariables.GetFsmFloat( "PILLAR_SPAWN" ).Value = pillarSpawn;
                }
                catch( System.Exception e )
                {
                    Debug.LogError("PARSE ERROR: " + e);
                    // This leaves the switch and skips the debug logging, but the broadcast after
                    // the switch still runs.
                    break;
                }

                if (Debug.isDebugBuild)
                    Debug.Log ("@@@ ENABLE_SPLASH_AD: " + FsmVariables.GlobalVariables.GetFsmInt("SPLASH_AD").Value);
                if (Debug.isDebugBuild)
                    Debug.Log ("@@@ GAME_OVER_AD: " + FsmVariables.GlobalVariables.GetFsmInt("GAME_OVER_AD").Value);
                if (Debug.isDebugBuild)
                    Debug.Log ("@@@ MORE_GAMES: " + FsmVariables.GlobalVariables.GetFsmInt("MORE_GAMES").Value);
                if (Debug.isDebugBuild)
                    Debug.Log ("@@@ ALT_ADS: " + FsmVariables.GlobalVariables.GetFsmInt("ALT_ADS").Value);
                if (Debug.isDebugBuild)
                    Debug.Log ("@@@ AD_TIMER: " + FsmVariables.GlobalVariables.GetFsmFloat("AD_TIMER").Value);
                if (Debug.isDebugBuild)
                    Debug.Log ("@@@ PILLAR_SPEED: " + FsmVariables.GlobalVariables.GetFsmFloat("PILLAR_SPEED").Value);
                if (Debug.isDebugBuild)
                    Debug.Log ("@@@ PILLAR_SPAWN: " + FsmVariables.GlobalVariables.GetFsmFloat("PILLAR_SPAWN").Value);
				break;
			}

            // This runs for every status, including after a parse failure.
            PlayMakerFSM.BroadcastEvent("WEBSERVICE_LOADED");
		}
    }
}
