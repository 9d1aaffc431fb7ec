using UnityEngine;
using System;
using Ads;

/// <summary>
/// Banner and rewarded video ads. In test mode the network serves test ads.
/// </summary>
public static class eAds
{
	public static bool testMode = false;

	//
	public static void Initialize(string gameID) // On Awake
	{
		AdService.Initialize(gameID, testMode);
	} //Initialize

	public static void BannerShow(bool show)
	{
		AdService.Banner(show);
	} //BannerShow

	public static bool VideoIsReady()
	{
		return AdService.IsReady();
	} //VideoIsReady

	/// <summary>
	/// done is told whether the video was watched to the end.
	/// </summary>
	public static void VideoShow(string placement, Action<bool> done)
	{
		if (!VideoIsReady()) return;
		AdService.Show(placement, done);
	} //VideoShow
} //eAds
