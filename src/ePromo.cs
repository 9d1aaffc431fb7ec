using UnityEngine;

/// <summary>
/// A promoted game: its link and icon come from Resources/Promo. Fresh until it has been shown.
/// </summary>
public static class ePromo
{
	public static bool ready = false;
	public static bool fresh = false;
	public static Texture2D iconTexture;
	public static Sprite iconSprite;

	private static string link = string.Empty;

	//
	public static void Initialize() // On Awake
	{
		TextAsset linkAsset = Resources.Load("Promo/link", typeof(TextAsset)) as TextAsset;
		iconTexture = Resources.Load("Promo/icon", typeof(Texture2D)) as Texture2D;
		iconSprite = Resources.Load("Promo/icon", typeof(Sprite)) as Sprite;
		if (linkAsset) link = linkAsset.text.Trim();
		ready = link != string.Empty && iconTexture;
		fresh = ready;
	} //Initialize

	public static void Download()
	{
		if (!ready) return;
		Application.OpenURL(link);
	} //Download
} //ePromo
