// A plain stand-in for the plug-in's Java side (its Android library over the ad network's SDK),
// which can't be had here. AndroidJavaClass reaches it by the name VungleAdAndroid passes.
using UnityEngine;

namespace com.welsavo.u3d.plugins.vungle
{
	public class g
	{
		private static g _instance = null;
		public string appId;
		public bool debugMode;
		public string userId;
		public bool showCloseButton;
		private bool _focused = true;
		private int _adSeconds = 30;

		public static g i()
		{
			if (_instance == null)
			{
				_instance = new g();
			}
			return _instance;
		}

		public void a(string appId, bool debugMode)
		{
			this.appId = appId;
			this.debugMode = debugMode;
		}

		public bool b()
		{
			if (!f())
			{
				return false;
			}
			GameObject agent = GameObject.Find("VungleAdAgent");
			agent.SendMessage("onAdStarted");
			agent.SendMessage("onAdViewed", _adSeconds + "|||" + _adSeconds);
			agent.SendMessage("onAdEnded");
			return true;
		}

		public bool c(string userId, bool showCloseButton)
		{
			this.userId = userId;
			this.showCloseButton = showCloseButton;
			return b();
		}

		public void d()
		{
			_focused = true;
		}

		public void e()
		{
			_focused = false;
		}

		public bool f()
		{
			return (appId != null) && _focused;
		}
	}
}
