/*
 * Scene component that holds the per-platform app ids and debug flag and turns the first instance
 * into a persistent object. Awake gives the Android bridge a native helper. On Android, that makes
 * the bridge find this object and initialize from its fields. Application pause and resume are
 * forwarded to the current platform's bridge as focus lost and focus got. The private onAd methods
 * re-raise their calls as static events, so subscribers need no reference to the agent.
 */
using UnityEngine;

public class VungleAdAgent : MonoBehaviour {

	public string appIdAndroid = string.Empty;
	public string appIdIOS = string.Empty;
	public bool debugMode = true;

	public delegate void OnAdStarted_Delegate();
	/// <summary>
	/// Static backing field, so handlers survive the agent and are shared by every instance.
	/// </summary>
	private static OnAdStarted_Delegate OnAdStarted_Handler;
	public static event OnAdStarted_Delegate OnAdStarted
	{
		add
		{
			OnAdStarted_Handler += value;
		}
		remove
		{
			OnAdStarted_Handler -= value;
		}
	}

	public delegate void OnAdEnded_Delegate();
	private static OnAdEnded_Delegate OnAdEnded_Handler;
	public static event OnAdEnded_Delegate OnAdEnded
	{
		add
		{
			OnAdEnded_Handler += value;
		}
		remove
		{
			OnAdEnded_Handler -= value;
		}
	}

	public delegate void OnAdViewed_Delegate(double watchedSeconds, double totalAdSeconds);
	private static OnAdViewed_Delegate OnAdViewed_Handler;
	public static event OnAdViewed_Delegate OnAdViewed
	{
		add
		{
			OnAdViewed_Handler += value;
		}
		remove
		{
			OnAdViewed_Handler -= value;
		}
	}

	/// <summary>
	/// Shared by all instances; the first Awake sets it and later instances are destroyed.
	/// </summary>
	private static bool _instanceFound = false;
	void Awake()
	{
		// Renaming to the type name gives the object the name the platform bridges look up with
		// GameObject.Find.
		VungleAdAgent.RetainGameObject(ref _instanceFound, gameObject, this.GetType().ToString());
		VungleAdAndroid.Instance().SetNativeHelper(new VungleAdNativeHelper());
	}

	void OnApplicationPause(bool isPaused) 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if (isPaused == false) 
			{
				VungleAdAndroid.Instance().onFocusGot();
			}
			else
			{
				VungleAdAndroid.Instance().onFocusLost();
			}
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (isPaused == false) 
			{
				VungleAdIOS.Instance().onFocusGot();
			}
			else
			{
				VungleAdIOS.Instance().onFocusLost();
			}
		}
	}
	
	private void onAdStarted()
	{
		if(OnAdStarted_Handler != null)
		{
			OnAdStarted_Handler();
		}
	}

	private void onAdEnded()
	{
		if(OnAdEnded_Handler != null)
		{
			OnAdEnded_Handler();
		}
	}

	private void onAdViewed(string result)
	{
		// Expects two numbers joined by "|||"; for example "12.5|||30" raises the event with 12.5
		// watched of 30 total seconds.
		if(result != null)
		{
			string[] results = result.Split(new string[] { "|||" }, System.StringSplitOptions.None);
			// With fewer than two parts, or either part not parsing as a number, no event is
			// raised.
			if(results.Length > 1)
			{
				double watchedSeconds = 0;
				double totalAdSeconds = 0;
				if( (double.TryParse(results[0], out watchedSeconds))
					&& (double.TryParse(results[1], out totalAdSeconds))
				  )
				{
					if(OnAdViewed_Handler != null)
					{
						OnAdViewed_Handler(watchedSeconds, totalAdSeconds);
					}
				}
			}
		}
	}

	/// <summary>
	/// A null object does nothing and leaves the flag unchanged.
	/// </summary>
	public static void RetainGameObject(ref bool instanceFound, GameObject go, string goName)
	{
		if( go != null )
		{
			if(instanceFound == true)
			{
				Destroy(go);
			}
			else
			{
				instanceFound = true;
				if(goName != null)
				{
					go.name = goName;
				}

				// Every ancestor is also kept across scene loads, so the object's whole hierarchy
				// survives with it.
				Transform parent = go.transform.parent;
				while(parent != null)
				{
					GameObject parentGO = parent.gameObject;
					if( parentGO != null )
					{
						Object.DontDestroyOnLoad(parentGO);
					}
					parent = parent.parent;
				}
				Object.DontDestroyOnLoad(go);
			}
		}
	}
}
