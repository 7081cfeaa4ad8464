/*
 * Singleton bridge that forwards initialization and focus changes to native functions linked into
 * the iOS app. On the first Instance call it finds the agent object and initializes with its
 * trimmed iOS app id when that id is non-empty. Every native call runs only on the iPhone player,
 * so on other platforms these methods do nothing.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class VungleAdIOS
{
	[DllImport("__Internal")]
	private static extern void _em_VungleAd_Init(string appId, bool debugMode);
	[DllImport("__Internal")]
	private static extern void _em_VungleAd_onFocusGot();
	[DllImport("__Internal")]
	private static extern void _em_VungleAd_onFocusLost();

	private VungleAdIOS() { }
	private static VungleAdIOS _instance = null;

	private void GrabConfigFromAgent()
	{
		GameObject go = GameObject.Find("VungleAdAgent");
		if(go != null)
		{
			VungleAdAgent agent = go.GetComponent<VungleAdAgent>();
			if(agent != null)
			{
				if(agent.appIdIOS != null)
				{
					agent.appIdIOS = agent.appIdIOS.Trim();
				}
				// A null id passes this check, but Init then ignores it.
				if(agent.appIdIOS != string.Empty)
				{
					Init(agent.appIdIOS, agent.debugMode);
				}
			}
		}
	}

	public static VungleAdIOS Instance()
	{
		if (_instance == null) 
		{
			_instance = new VungleAdIOS();
			_instance.GrabConfigFromAgent();
		}
		return _instance;
	}

	public void Init(string appId, bool debugMode)
	{
		if( (Application.platform == RuntimePlatform.IPhonePlayer) && ( appId != null ) )
		{
			_em_VungleAd_Init(appId, debugMode);
		}
	}

	public void onFocusGot()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_em_VungleAd_onFocusGot();
		}
	}

	public void onFocusLost()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_em_VungleAd_onFocusLost();
		}
	}
}
