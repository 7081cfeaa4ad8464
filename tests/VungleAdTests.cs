using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using com.welsavo.u3d.plugins.vungle;
using UnityEngine;
using Xunit;

// One class: the agent's flag and the platform singletons are static for the whole run.
public class VungleAdTests
{
	/// <summary>
	/// Native entry that returns, as a C string, the record of the last init call; it is read with
	/// PtrToStringAnsi.
	/// </summary>
	[DllImport("__Internal")]
	private static extern IntPtr _em_VungleAd_LastInit();

	private static readonly GameObject _parent = new GameObject("Level");
	private static readonly VungleAdAgent _agent;

	// Runs before the first test is created, so no test's platform is overridden by this first wake.
	static VungleAdTests()
	{
		_agent = WakeAgent("Ads", _parent);
	}

	// Plays the engine's part: the component is added, its inspector values set, then it is woken on Android.
	private static VungleAdAgent WakeAgent(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		VungleAdAgent agent = go.AddComponent<VungleAdAgent>();
		// Padded ids let the tests check that they arrive trimmed.
		agent.appIdAndroid = " app-1 ";
		agent.appIdIOS = " ios-1 ";
		agent.debugMode = false;
		// Set before Awake so the wake runs with Android as the platform.
		Application.platform = RuntimePlatform.Android;
		go.SendMessage("Awake");
		return agent;
	}

	[Fact]
	public void AgentStartKeepsTheFirstAgentOnly()
	{
		Assert.Equal("VungleAdAgent", _agent.gameObject.name);
		Assert.True(_agent.gameObject.keptAcrossLoads);
		Assert.True(_parent.keptAcrossLoads);

		// A second agent on the same parent is expected to be gone, which leaves the first as the
		// only findable VungleAdAgent.
		WakeAgent("Later", _parent);
		Assert.Null(GameObject.Find("Later"));
		Assert.Same(_agent.gameObject, GameObject.Find("VungleAdAgent"));
	}

	// The static events raised while act runs.
	private static List<string> Raised(Action act)
	{
		List<string> raised = new List<string>();
		VungleAdAgent.OnAdStarted_Delegate started = () => raised.Add("started");
		VungleAdAgent.OnAdEnded_Delegate ended = () => raised.Add("ended");
		VungleAdAgent.OnAdViewed_Delegate viewed = (watched, total) => raised.Add(watched + "/" + total);
		VungleAdAgent.OnAdStarted += started;
		VungleAdAgent.OnAdEnded += ended;
		VungleAdAgent.OnAdViewed += viewed;
		act();
		// Handlers are removed so events raised by later tests do not reach this list.
		VungleAdAgent.OnAdStarted -= started;
		VungleAdAgent.OnAdEnded -= ended;
		VungleAdAgent.OnAdViewed -= viewed;
		return raised;
	}

	[Fact]
	public void AdMessagesRaiseTheEvents()
	{
		List<string> raised = Raised(() =>
		{
			// Expected trace: "12.5|||30" gives 12.5/30; null, a lone "12.5" and the non-number
			// "x" raise nothing; "1|||2|||3" gives 1/2, and the third part is ignored.
			foreach (string result in new[] { "12.5|||30", null, "12.5", "x|||30", "1|||2|||3" })
			{
				_agent.gameObject.SendMessage("onAdViewed", result);
			}
			_agent.gameObject.SendMessage("onAdStarted");
			_agent.gameObject.SendMessage("onAdEnded");
		});
		Assert.Equal(new[] { "12.5/30", "1/2", "started", "ended" }, raised);
	}

	[Fact]
	public void AndroidStartInitsWithTheTrimmedIdUnlessBlank()
	{
		Assert.Equal("app-1", g.i().appId);
		Assert.False(g.i().debugMode);

		// A blank Android id and a direct Init with a null id must both leave the stub's app-1 and
		// debug false.
		_agent.appIdAndroid = "  ";
		WakeAgent("Later", _parent);
		_agent.appIdAndroid = " app-1 ";
		VungleAdAndroid.Instance().Init(null, true);
		Assert.Equal("app-1", g.i().appId);
		Assert.False(g.i().debugMode);
	}

	[Fact]
	public void AndroidInterstitialAdRaisesTheEventsInOrder()
	{
		Application.platform = RuntimePlatform.Android;
		bool shown = false;
		List<string> raised = Raised(() => shown = VungleAdAndroid.Instance().PlayInterstitialAd());
		Assert.True(shown);
		// The stub's b sends started, then its 30 seconds as both watched and total, then ended.
		Assert.Equal(new[] { "started", "30/30", "ended" }, raised);
	}

	[Fact]
	public void AndroidIncentivizedAdHandsOnUserAndCloseButton()
	{
		Application.platform = RuntimePlatform.Android;
		// The stub's c stores the user id and the close-button flag before playing, so both can be
		// read back.
		Assert.True(VungleAdAndroid.Instance().PlayIncentivizedAd("user-7", false));
		Assert.Equal("user-7", g.i().userId);
		Assert.False(g.i().showCloseButton);
	}

	[Fact]
	public void AndroidAvailabilityFollowsFocus()
	{
		Application.platform = RuntimePlatform.Android;
		// The stub's f needs an app id and focus, so pausing must make it false and resuming must
		// make it true again.
		Assert.True(VungleAdAndroid.Instance().IsVideoAvailable());
		_agent.gameObject.SendMessage("OnApplicationPause", true);
		Assert.False(VungleAdAndroid.Instance().IsVideoAvailable());
		_agent.gameObject.SendMessage("OnApplicationPause", false);
		Assert.True(VungleAdAndroid.Instance().IsVideoAvailable());
	}

	[Fact]
	public void OffAndroidNothingReachesTheJavaSide()
	{
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.False(VungleAdAndroid.Instance().PlayInterstitialAd());
		Assert.False(VungleAdAndroid.Instance().PlayIncentivizedAd("user-off", true));
		Assert.False(VungleAdAndroid.Instance().IsVideoAvailable());
		// The user id is checked to show that the call never reached the stub.
		Assert.NotEqual("user-off", g.i().userId);
	}

	[Fact]
	public void IOSStartInitsTheNativeSideWithTheTrimmedId()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		_agent.gameObject.SendMessage("OnApplicationPause", false);
		// The id arrives trimmed, and the trailing 0 matches the debugMode false set in WakeAgent.
		Assert.Equal("_em_VungleAd_Init ios-1 0", Marshal.PtrToStringAnsi(_em_VungleAd_LastInit()));
		_agent.gameObject.SendMessage("OnApplicationPause", true);
		_agent.gameObject.SendMessage("OnApplicationPause", false);
	}
}
