/*
 * Timestamps are held as strings. Two start at "0" and feelTimeStamp starts at Int64.MaxValue.
 * Easy mode starts enabled.
 */
using System;
using UnityEngine;

public class UserOtherInfoPref
{
	public bool isHelpViewed;
	public bool isMarketReviewed;
	public string exitAppTimestamp = "0";
	public string feelTimeStamp = Int64.MaxValue.ToString();
	public string lastFeverTimeStamp = "0";//最後にフィーバータイムを利用した
	public bool enableEasyMode = true;

	public UserOtherInfoPref ()
	{
	}
}
