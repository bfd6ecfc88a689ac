// Stand-in for the maio video ad SDK: Start readies one video ad on the next frame; Show plays it
// through (printed) and it is used up until the next Start. No network.
using System;
using UnityEngine;

public static class Maio
{
	public enum FailReason { Unknown, AdStockOut, NetworkConnection }

	/// <summary>The zone the stand-in's ads come from (the scripts never name one).</summary>
	public const string ZoneId = "default";

	public static event Action<string, bool> OnChangedCanShow;
	public static event Action<string, FailReason> OnFailed;
	public static event Action<string> OnStartAd;
	public static event Action<string, int, bool, string> OnFinishedAd;
	public static event Action<string> OnClosedAd;

	private const int PlaytimeSeconds = 15;

	private static bool ready;
	private static bool loading;

	public static bool CanShow()
	{
		return ready;
	}

	public static void Start(string mediaId)
	{
		if (ready || loading) return;
		loading = true;
		Engine.Later(() => {
			loading = false;
			ready = true;
			if (OnChangedCanShow != null) OnChangedCanShow(ZoneId, true);
		});
	}

	/// <summary>Plays the ready video to its end; the player watches it without skipping.</summary>
	public static void Show()
	{
		if (!ready) return;
		ready = false;
		Debug.Log("maio video ad shown");
		if (OnStartAd != null) OnStartAd(ZoneId);
		if (OnFinishedAd != null) OnFinishedAd(ZoneId, PlaytimeSeconds, false, "");
		Debug.Log("maio video ad closed");
		if (OnClosedAd != null) OnClosedAd(ZoneId);
		if (OnChangedCanShow != null) OnChangedCanShow(ZoneId, false);
	}

	/// <summary>Test hook: no ad ready or loading (subscribers are kept).</summary>
	public static void ResetForTest()
	{
		ready = false;
		loading = false;
	}
}
