// Stand-in for the Tapjoy offerwall SDK: a connection flag, a held virtual-currency balance (0 unless
// a test sets it) and placements whose content is ready on the next frame while connected and whose
// wall the player opens and closes (printed), giving a reward only where a test has set one. No network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public const string CurrencyName = "Coins";

		public static event Action<string, int> OnGetCurrencyBalanceResponse;
		public static event Action<string, int> OnSpendCurrencyResponse;

		public static bool IsConnected { get; private set; }

		private static int balance;

		public static void Connect()
		{
			IsConnected = true;
		}

		public static void GetCurrencyBalance()
		{
			if (OnGetCurrencyBalanceResponse != null) OnGetCurrencyBalanceResponse(CurrencyName, balance);
		}

		/// <summary>Takes the amount from the balance (never below 0).</summary>
		public static void SpendCurrency(int amount)
		{
			balance = Math.Max(0, balance - amount);
			if (OnSpendCurrencyResponse != null) OnSpendCurrencyResponse(CurrencyName, balance);
		}

		/// <summary>Test hook: the balance the player has earned in the offerwall.</summary>
		public static void SetBalanceForTest(int amount)
		{
			balance = amount;
		}

		/// <summary>Test hook: disconnected, balance 0, no rewards (subscribers are kept).</summary>
		public static void ResetForTest()
		{
			IsConnected = false;
			balance = 0;
			TJPlacement.rewards.Clear();
		}
	}

	/// <summary>A request the offerwall makes of the app with a reward.</summary>
	public class TJActionRequest
	{
	}

	public class TJPlacement
	{
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement, string> OnRequestFailure;
		public static event Action<TJPlacement> OnContentDismiss;
		public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;

		private readonly string name;
		private bool contentReady;

		internal static readonly Dictionary<string, KeyValuePair<string, int>> rewards = new Dictionary<string, KeyValuePair<string, int>>();

		/// <summary>Test hook: the next showing of the placement of that name gives this reward.</summary>
		public static void SetRewardForTest(string placementName, string itemId, int quantity)
		{
			rewards[placementName] = new KeyValuePair<string, int>(itemId, quantity);
		}

		private TJPlacement(string name)
		{
			this.name = name;
		}

		public static TJPlacement CreatePlacement(string placementName)
		{
			return new TJPlacement(placementName);
		}

		public string GetName()
		{
			return name;
		}

		/// <summary>Answers on the next frame: content ready while connected, else a failure.</summary>
		public void RequestContent()
		{
			bool connected = Tapjoy.IsConnected;
			Engine.Later(() => {
				if (connected) {
					contentReady = true;
					if (OnContentReady != null) OnContentReady(this);
				} else {
					if (OnRequestFailure != null) OnRequestFailure(this, "Tapjoy is not connected");
				}
			});
		}

		public bool IsContentReady()
		{
			return contentReady;
		}

		/// <summary>Shows the placement, asking the app to grant its reward if it has one; the player closes it on the next frame.</summary>
		public void ShowContent()
		{
			if (!contentReady) return;
			contentReady = false;
			Debug.Log("Tapjoy placement " + name + " shown");
			KeyValuePair<string, int> reward;
			if (rewards.TryGetValue(name, out reward)) {
				rewards.Remove(name);
				if (OnRewardRequest != null) OnRewardRequest(this, new TJActionRequest(), reward.Key, reward.Value);
			}
			Engine.Later(() => {
				Debug.Log("Tapjoy placement " + name + " closed");
				if (OnContentDismiss != null) OnContentDismiss(this);
			});
		}
	}
}
