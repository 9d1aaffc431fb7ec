using UnityEngine;

public static class eRating
{
	/// <summary>
	/// Opens the store's rating page and remembers it, so the rating feature is not offered again.
	/// </summary>
	public static void Show()
	{
		Application.OpenURL("http://store.example/rate/diverdash");
		PlayerPrefs.SetInt("rated", 1);
	} //Show
} //eRating
