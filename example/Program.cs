// Plays the engine's part and a game's few calls:
// dotnet run --project example -- <Android|IPhonePlayer> <appId> [userId]
using System;
using UnityEngine;

// The platform name and app id are required arguments; Enum.Parse throws on a name outside
// RuntimePlatform.
Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
VungleAdAgent.OnAdStarted += () => Console.WriteLine("OnAdStarted");
VungleAdAgent.OnAdViewed += (watched, total) => Console.WriteLine("OnAdViewed " + watched + " of " + total);
VungleAdAgent.OnAdEnded += () => Console.WriteLine("OnAdEnded");

GameObject parent = new GameObject("Level");
GameObject go = new GameObject("Ads");
go.transform.parent = parent.transform;
VungleAdAgent agent = go.AddComponent<VungleAdAgent>();
agent.appIdAndroid = args[1];
agent.appIdIOS = args[1];
// Wakes the agent, then reports a resume before any ad call is made.
go.SendMessage("Awake");
go.SendMessage("OnApplicationPause", false);
Console.WriteLine("agent " + go.name + ", kept " + go.keptAcrossLoads + ", parent kept " + parent.keptAcrossLoads);

VungleAdAndroid android = VungleAdAndroid.Instance();
Console.WriteLine("IsVideoAvailable " + android.IsVideoAvailable());
Console.WriteLine("PlayInterstitialAd " + android.PlayInterstitialAd());
// The optional third argument is the user id; null is passed when it is absent.
Console.WriteLine("PlayIncentivizedAd " + android.PlayIncentivizedAd(args.Length > 2 ? args[2] : null, true));
// Availability is read while paused, then the game is resumed.
go.SendMessage("OnApplicationPause", true);
Console.WriteLine("IsVideoAvailable while paused " + android.IsVideoAvailable());
go.SendMessage("OnApplicationPause", false);

// A second agent is woken; the run prints whether its object can still be found afterwards.
GameObject later = new GameObject("Later");
later.AddComponent<VungleAdAgent>();
later.SendMessage("Awake");
Console.WriteLine("second agent found " + (GameObject.Find("Later") != null));
