// Stand-ins for the two ad services, which can't be had here: AdMob (GoogleMobileAds.Api) and
// Unity Ads (UnityEngine.Advertisements). An ad that shows is printed and kept in Engine.log; an
// AdMob interstitial stays on screen until the next frame, and destroying it sooner cuts it short.
// The host may set Advertisement.ready.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition
	{
		Top
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			Engine.Report("AdMob banner at " + position + ": " + adUnitId);
		}

		public void Destroy()
		{
			Engine.Report("AdMob banner removed: " + adUnitId);
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		bool shown;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Engine.Report("AdMob interstitial shown: " + adUnitId);
			loaded = false;
			shown = true;
			Engine.overlays.Add(Close);
		}

		void Close()
		{
			if (!shown)
				return;
			shown = false;
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			if (shown)
				Engine.Report("AdMob interstitial cut short: " + adUnitId);
			loaded = shown = false;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>Set by Initialize; the host may set it too.</summary>
		public static bool ready;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId)
		{
			ready = true;
			Engine.Report("Unity Ads initialized: " + gameId);
		}

		public static bool IsReady()
		{
			return ready;
		}

		public static void Show()
		{
			Engine.Report("Unity Ads ad shown");
		}
	}
}
