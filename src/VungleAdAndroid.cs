/*
 * Singleton bridge that forwards ad calls to a native Android object through an
 * IVungleAdNativeHelper. SetNativeHelper must come first: on Android it creates the native
 * instance and then reads the agent's Android app id to initialize. Every call is guarded by the
 * platform and by the presence of a helper. Elsewhere, calls do nothing and the bool queries
 * return false.
 */
using UnityEngine;

public class VungleAdAndroid
{
	private 	 VungleAdAndroid (){}	
	private static VungleAdAndroid _instance = null;

	private void GrabConfigFromAgent()
	{
		if (_instance == null) 
		{
			return;
		}

		GameObject go = GameObject.Find("VungleAdAgent");
		if(go != null)
		{
			VungleAdAgent agent = go.GetComponent<VungleAdAgent>();
			if(agent != null)
			{
				if(agent.appIdAndroid != null)
				{
					agent.appIdAndroid = agent.appIdAndroid.Trim();
				}
				// A null id passes this check, but Init then ignores it.
				if(agent.appIdAndroid != string.Empty)
				{
					Init(agent.appIdAndroid, agent.debugMode);
				}
			}
		}
	}

	/// <summary>
	/// Creating the instance reads no config here; that waits for SetNativeHelper.
	/// </summary>
	public static VungleAdAndroid Instance()
	{
		if (_instance == null) 
		{
			_instance = new VungleAdAndroid();
		}
		return _instance;
	}

	const string RM_CLASS                     = "g";
	const string RM_INSTANCE                  = "i";
	const string RM_INIT                      = "a";
	const string RM_PLAY_INTERSTITIAL_AD      = "b";
	const string RM_PLAY_INCENTIVIZED_AD      = "c";
	const string RM_ON_FOCUS_GOT              = "d";
	const string RM_ON_FOCUS_LOST             = "e";
	const string RM_IS_VIDEO_AVAILABLE        = "f";

	private IVungleAdNativeHelper _nativeHelper = null;

	public void SetNativeHelper(IVungleAdNativeHelper helper)
	{
		_nativeHelper = helper;
		// A null helper is stored but creates no native instance, which leaves later calls as
		// no-ops.
		if ((Application.platform == RuntimePlatform.Android) && (_nativeHelper != null)) {
			_nativeHelper.CreateInstance ("com.welsavo.u3d.plugins.vungle." + RM_CLASS, RM_INSTANCE);
			GrabConfigFromAgent ();
		}
	}

	public void Init(string appId, bool debugMode)
	{
		if( (Application.platform == RuntimePlatform.Android) && (_nativeHelper != null ) && ( appId != null ) ) 
		{
			// The cast keeps the call on the params overload with two arguments; otherwise the
			// string, string, object overload would be chosen.
			_nativeHelper.Call (RM_INIT, (object)appId, debugMode);
		}
	}

	public bool PlayInterstitialAd()
	{
		bool res = false;
		if( (Application.platform == RuntimePlatform.Android) && ( _nativeHelper != null ) )
		{
			res = _nativeHelper.Call<bool> (RM_PLAY_INTERSTITIAL_AD);
		}
		return res;
	}

	public bool PlayIncentivizedAd(string userId, bool showCloseButton)
	{
		bool res = false;
		if( (Application.platform == RuntimePlatform.Android) && ( _nativeHelper != null ) )
		{
			res = _nativeHelper.Call<bool> (RM_PLAY_INCENTIVIZED_AD, userId, showCloseButton);
		}
		return res;
	}

	public void onFocusGot()
	{
		if( (Application.platform == RuntimePlatform.Android) && ( _nativeHelper != null ) )
		{
			_nativeHelper.Call (RM_ON_FOCUS_GOT);
		}
	}

	public void onFocusLost()
	{
		if( (Application.platform == RuntimePlatform.Android) && ( _nativeHelper != null ) )
		{
			_nativeHelper.Call (RM_ON_FOCUS_LOST);
		}
	}

	public bool IsVideoAvailable()
	{
		bool ret = false;
		if ((Application.platform == RuntimePlatform.Android) && (_nativeHelper != null)) {
			ret = _nativeHelper.Call<bool> (RM_IS_VIDEO_AVAILABLE);
		}
		return ret;
	}
}
