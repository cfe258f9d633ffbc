/*
 * Runs the example's PlayMaker actions against the Heyzap, PlayMaker and Unity stubs and checks
 * what they print, by pointing Console.Out at a buffer while the action runs. The web service
 * tests answer the script's one request from a loopback listener that returns a chosen status and
 * body, and they send HttpClient to it by making it the default proxy. The interstitial flag in
 * the Heyzap stub and FsmVariables.GlobalVariables are static, so they carry over between tests;
 * each test sets the flag itself or snapshots the globals first.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using HutongGames.PlayMaker;
using Xunit;

public class JobTests
{
	// Enters the action as a PlayMaker state would and returns what was logged.
	static string Enter(FsmStateAction action)
	{
		// Only OnEnter runs, so anything an action does in OnUpdate or OnExit is not part of the
		// returned log.
		return Logged(action.OnEnter);
	}

	static string Logged(Action run)
	{
		// The Debug stub writes to Console, so swapping Console.Out catches every Log and LogError
		// made during run; the finally puts the old writer back even if run throws.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { run(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	[Fact]
	public void HZStart_starts_Heyzap_with_the_id()
	{
		HZStart action = new HZStart { id = new FsmString { Value = "PUB42" } };
		Assert.Contains("Heyzap: started with id PUB42", Enter(action));
		Assert.True(action.Finished);
	}

	[Theory]
	[InlineData(typeof(HZCacheInterstitial), "Heyzap: interstitial fetched")]
	[InlineData(typeof(HZCacheReward), "Heyzap: rewarded ad fetched")]
	[InlineData(typeof(HZShowInterstitial), "Heyzap: interstitial shown")]
	[InlineData(typeof(HZShowBanner), "Heyzap: banner shown")]
	[InlineData(typeof(HZHideBanner), "Heyzap: banner hidden")]
	public void Action_calls_Heyzap_and_finishes(Type type, string call)
	{
		FsmStateAction action = (FsmStateAction)Activator.CreateInstance(type);
		Assert.Contains(call, Enter(action));
		Assert.True(action.Finished);
	}

	static HZHasInterstitial HasInterstitial(bool everyFrame)
	{
		return new HZHasInterstitial { haveAdtoShow = new FsmEvent("HAVE_AD"), noAdtoShow = new FsmEvent("NO_AD"), everyFrame = everyFrame };
	}

	[Fact]
	public void HZHasInterstitial_sends_one_event_for_whether_an_ad_is_cached()
	{
		// Fetch sets the stub's shared flag and Show clears it, so each check below sees a known
		// state whatever earlier tests left.
		new HZCacheInterstitial().OnEnter();
		HZHasInterstitial action = HasInterstitial(false);
		string log = Enter(action);
		Assert.Contains("Event: HAVE_AD", log);
		Assert.DoesNotContain("NO_AD", log);
		Assert.True(action.Finished);

		new HZShowInterstitial().OnEnter();
		log = Enter(HasInterstitial(false));
		Assert.Contains("Event: NO_AD", log);
		Assert.DoesNotContain("HAVE_AD", log);
	}

	[Fact]
	public void HZHasInterstitial_everyFrame_stays_active_and_checks_again_on_update()
	{
		// With everyFrame set, the action reports NO_AD but must stay unfinished so that OnUpdate
		// can check again after a fetch.
		new HZShowInterstitial().OnEnter();
		HZHasInterstitial action = HasInterstitial(true);
		Assert.Contains("Event: NO_AD", Enter(action));
		Assert.False(action.Finished);

		new HZCacheInterstitial().OnEnter();
		Assert.Contains("Event: HAVE_AD", Logged(action.OnUpdate));
	}

	static string Globals()
	{
		FsmVariables globals = FsmVariables.GlobalVariables;
		// The stub creates a name it has not seen with a zero value, so in a fresh process this
		// reads "0 0 0 0 0 0 0".
		return string.Join(" ", globals.GetFsmInt("SPLASH_AD").Value, globals.GetFsmInt("GAME_OVER_AD").Value,
			globals.GetFsmInt("MORE_GAMES").Value, globals.GetFsmInt("ALT_ADS").Value, globals.GetFsmFloat("AD_TIMER").Value,
			globals.GetFsmFloat("PILLAR_SPEED").Value, globals.GetFsmFloat("PILLAR_SPAWN").Value);
	}

	static int Broadcasts(string log)
	{
		return Regex.Matches(log, "BroadcastEvent: WEBSERVICE_LOADED").Count;
	}

	// Runs InitWebService with the setup service answered by a listener on 127.0.0.1, reached as the proxy.
	static string InitWebService(int status, string body)
	{
		// Port 0 lets the system choose a free port, which is read back below.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Task.Run(() =>
		{
			using (TcpClient client = listener.AcceptTcpClient())
			{
				NetworkStream stream = client.GetStream();
				string request = "";
				byte[] buffer = new byte[4096];
				// Reads until the blank line that ends the headers; the listener serves one
				// connection and ignores any request body.
				while (!request.Contains("\r\n\r\n"))
					request += Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
				// Content-Length uses the character count, which matches the byte count only
				// because the bodies are ASCII.
				byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " X\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
				stream.Write(reply, 0, reply.Length);
			}
		});
		try { return InitWebServiceThrough(((IPEndPoint)listener.LocalEndpoint).Port); }
		finally { listener.Stop(); }
	}

	static string InitWebServiceThrough(int port)
	{
		// DefaultProxy is process-wide, and the HTTP stub builds a new HttpClient per Send, so the
		// script's request reaches the listener whatever host it names.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		// The log holds only what is printed before InitWebService returns.
		return Logged(new WebServiceScriptControl().InitWebService);
	}

	[Fact]
	public void InitWebService_on_200_sets_the_seven_globals_and_broadcasts_once()
	{
		// Expects the seven star-separated fields in the order Globals reads them: four ints 1 2 3
		// 1, then floats 30, 2.5 and 1.5.
		string log = InitWebService(200, "1*2*3*1*30*2.5*1.5");
		Assert.Equal("1 2 3 1 30 2.5 1.5", Globals());
		Assert.Equal(1, Broadcasts(log));

		// A device whose locale writes a decimal comma reads the same floats.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		// Under de-DE the dot is a group separator, so parsing "2.5" with the current culture
		// would give 25.
		InitWebService(200, "1*2*3*1*30*2.5*1.5");
		// Reset first because string.Join formats floats with the current culture and would print
		// 2,5.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Equal("1 2 3 1 30 2.5 1.5", Globals());
	}

	[Fact]
	public void InitWebService_on_404_keeps_the_globals_and_broadcasts_once()
	{
		// Snapshot first, since earlier tests may already have set the static globals and test
		// order is not fixed.
		string before = Globals();
		string log = InitWebService(404, "9*9*9*9*9*9*9");
		Assert.Contains("STATUS: 404", log);
		Assert.Equal(before, Globals());
		Assert.Equal(1, Broadcasts(log));
	}

	[Fact]
	public void InitWebService_on_a_transport_failure_logs_the_error_and_broadcasts_once()
	{
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		// Binding and then stopping gives a port with nothing listening, so the proxy connection
		// is refused and no HTTP status comes back.
		closed.Start();
		int port = ((IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();
		string log = InitWebServiceThrough(port);
		Assert.Contains("HTTP ERROR: ", log);
		Assert.Equal(1, Broadcasts(log));
	}

	[Fact]
	public void InitWebService_on_an_unparsable_float_keeps_the_globals_and_broadcasts_once()
	{
		string before = Globals();
		// The bad value is the fifth field, yet the test expects none of the seven to change, not
		// even the four int fields before it.
		string log = InitWebService(200, "9*9*9*9*x*9*9");
		Assert.Equal(before, Globals());
		Assert.Equal(1, Broadcasts(log));
	}
}
