// Stands in for Google Mobile Ads for Unity, the pre-5.0 API (GoogleMobileAds.Api: InterstitialAd,
// RewardBasedVideoAd, BannerView). No ad ever fills: every load request answers OnAdFailedToLoad on the next
// frame (dispatched by a hidden MobileAdsEventExecutor object), IsLoaded() stays false and Show() does nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs
	{
		public string Type { get; }
		public double Amount { get; }
	}

	/// <summary>
	/// Loading a banner answers nothing here, not even a failure, unlike the plugin, whose banner
	/// raises OnAdLoaded or OnAdFailedToLoad.
	/// </summary>
	public class BannerView
	{
		public void LoadAd(AdRequest request) { }
		public void Destroy() { }
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd(string adUnitId) { }
		public bool IsLoaded() { return false; }
		public void Show() { }
		public void LoadAd(AdRequest request)
		{
			MobileAdsEventExecutor.NoFill(args => { if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, args); });
		}
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

		static RewardBasedVideoAd() { Engine.Resetting += () => Instance = new RewardBasedVideoAd(); }

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;
		/// <summary>
		/// OnAdLoaded, OnAdClosed and OnAdRewarded are never raised in this stub, so a reward
		/// handler never runs.
		/// </summary>
		public event EventHandler<Reward> OnAdRewarded;

		public bool IsLoaded() { return false; }
		public void Show() { }
		public void LoadAd(AdRequest request, string adUnitId)
		{
			MobileAdsEventExecutor.NoFill(args => { if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, args); });
		}
	}

	public class MobileAdsEventExecutor : MonoBehaviour
	{
		static readonly Queue<Action> pending = new Queue<Action>();
		static MobileAdsEventExecutor executor;

		static MobileAdsEventExecutor() { Engine.Resetting += () => { pending.Clear(); executor = null; }; }

		internal static void NoFill(Action<AdFailedToLoadEventArgs> raise)
		{
			if (executor == null) executor = new GameObject("MobileAdsEvents").AddComponent<MobileAdsEventExecutor>();
			pending.Enqueue(() => raise(new AdFailedToLoadEventArgs { Message = "No fill" }));
		}

		void Update()
		{
			int n = pending.Count;
			for (int i = 0; i < n && pending.Count > 0; i++)
			{
				try { pending.Dequeue()(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}
}
