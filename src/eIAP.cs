using UnityEngine;
using System;
using Billing;

/// <summary>
/// In-app purchases through the store's billing service.
/// </summary>
public static class eIAP
{
	public static bool ready = false;

	//
	public static void Initialize(string[] productIDs) // On Awake
	{
		BillingClient.Connect(productIDs, connected => ready = connected);
	} //Initialize

	/// <summary>
	/// The store's price text, empty until the store is ready.
	/// </summary>
	public static string GetPrice(string productID)
	{
		if (!ready) return string.Empty;
		return BillingClient.Price(productID);
	} //GetPrice

	/// <summary>
	/// done gets the product and whether it was paid for.
	/// </summary>
	public static void Buy(string productID, Action<string, bool> done)
	{
		BillingClient.Purchase(productID, done);
	} //Buy

	public static void Restore(Action<string> restored)
	{
		BillingClient.Restore(productIDs =>
		{
			foreach (string productID in productIDs) restored(productID);
		});
	} //Restore
} //eIAP
