using UnityEngine;

/// <summary>
/// The special offer on show: OfferImage loads its picture from Resources/Offers_gameID.
/// </summary>
public static class eOffer
{
	public static string currentOffer = "holiday_pack";
} //eOffer
