// Stand-in for the Google Mobile Ads (AdMob) SDK: banners, interstitials and rewarded videos that
// "show" by printing a line; a load succeeds on the next frame. No network.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
		public static readonly AdSize SmartBanner = new AdSize();

		private AdSize() { }
	}

	public enum AdPosition { Top, Bottom }

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId)
			{
				return this;
			}

			public Builder AddExtra(string key, string value)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	/// <summary>A banner at the top or bottom of the screen; it appears once loaded.</summary>
	public class BannerView
	{
		public AdPosition Position { get; private set; }
		public bool IsShown { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			Position = position;
		}

		/// <summary>A loaded banner is shown at once, as on a device.</summary>
		public void LoadAd(AdRequest request)
		{
			Show();
		}

		public void Show()
		{
			if (IsShown) return;
			IsShown = true;
			Debug.Log("banner " + PositionName() + " shown");
		}

		public void Hide()
		{
			if (!IsShown) return;
			IsShown = false;
			Debug.Log("banner " + PositionName() + " hidden");
		}

		private string PositionName()
		{
			return Position == AdPosition.Top ? "top" : "bottom";
		}
	}

	/// <summary>A full-screen ad: loads on the next frame, shows once per load.</summary>
	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		private bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		// Test hook: the next load of an interstitial fails with this message (no fill, no network).
		public static string failNextLoadForTest;

		public void LoadAd(AdRequest request)
		{
			string failure = failNextLoadForTest;
			failNextLoadForTest = null;
			Engine.Later(() => {
				if (failure != null) {
					if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = failure });
					return;
				}
				loaded = true;
				if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		/// <summary>Releases the ad; it can no longer be shown.</summary>
		public void Destroy()
		{
			loaded = false;
		}

		/// <summary>Plays the ad through: opening, then the player closes it.</summary>
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("interstitial ad shown");
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			Debug.Log("interstitial ad closed");
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}
	}

	/// <summary>The one rewarded-video ad of the app: loads on the next frame, rewards when watched.</summary>
	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		private bool loaded;

		private RewardBasedVideoAd() { }

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Engine.Later(() => {
				loaded = true;
				if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		/// <summary>Plays the video through: opening, reward, then the player closes it.</summary>
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("rewarded video ad shown");
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "reward", Amount = 1 });
			Debug.Log("rewarded video ad closed");
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}

		/// <summary>Test hook: forgets a loaded video (subscribers are kept).</summary>
		public static void ResetForTest()
		{
			Instance.loaded = false;
		}
	}
}
