// Stand-ins for the ad and analytics SDKs (AdMob, LeadBolt, Chartboost, Flurry) and for the ad
// network settings, with placeholder IDs: each call is only recorded in Engine.log.
using UnityEngine;

public static class AdMob
{
	public static void showInterstitial() => Engine.Record("AdMob.showInterstitial");
}

public static class LeadBoltWrapper
{
	public static void LoadAlert() => Engine.Record("LeadBolt.LoadAlert");
	public static void LoadInterstitial() => Engine.Record("LeadBolt.LoadInterstitial");
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
		public override string ToString() => "Default";
	}

	public static class CBExternal
	{
		public static void showInterstitial(CBLocation location) => Engine.Record("Chartboost.showInterstitial " + location);
	}
}

public class FlurryAgent
{
	public static FlurryAgent Instance { get; } = new FlurryAgent();
	public void onStartSession(string apiKey) => Engine.Record("Flurry.onStartSession " + apiKey);
	public void logEvent(string eventName) => Engine.Record("Flurry.logEvent " + eventName);
	public void onEndSession() => Engine.Record("Flurry.onEndSession");
}

public static class AdNetworkID_Android
{
	public const string FLURRY_ID = "FLURRY-PLACEHOLDER";
	public const string PACKAGE_NAME = "com.example.policechase";
	public const string EMAIL_SUBJECT = "Feedback";
	public const string EMAIL_VERSION = "1.0";
	public const string EMAIL_ID = "feedback@example.com";
	public const string MORE_APPS_URL = "https://example.com/more-apps";

	public static void LoadAdNetworks() => Engine.Record("AdNetworks.LoadAdNetworks");
	public static void loadMainMenu() => Engine.Record("AdNetworks.loadMainMenu");
}
