using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Text in the player's language from Resources/translations: a row per key, a column per language
/// (the header names them), and a "font" row naming each language's font.
/// </summary>
public static class eTranslate
{
	public static Font activeFont;

	private static string[] languages = new string[0];
	private static Dictionary<string, string[]> table = new Dictionary<string, string[]>();
	private static int column = 0;

	//
	public static void Initialize() // On Awake
	{
		TextAsset data = Resources.Load("translations", typeof(TextAsset)) as TextAsset;
		string[] lines = data.text.Replace("\r", string.Empty).Split('\n');
		languages = lines[0].Split('\t');
		foreach (string line in lines)
		{
			string[] cells = line.Split('\t');
			if (cells[0] != string.Empty) table[cells[0]] = cells;
		}
		ChangeLanguage(PlayerPrefs.GetString("language", "English"));
	} //Initialize

	/// <summary>
	/// A language the table lacks falls back to the first one, English.
	/// </summary>
	public static void ChangeLanguage(string language)
	{
		column = System.Array.IndexOf(languages, language);
		if (column < 1) column = 1;
		PlayerPrefs.SetString("language", languages[column]);
		activeFont = Font.CreateDynamicFontFromOSFont(Translate("font"), 32);
	} //ChangeLanguage

	/// <summary>
	/// An unknown key, or one with no text in this language, reads as the key itself.
	/// </summary>
	public static string Translate(string key)
	{
		string[] row;
		if (table.TryGetValue(key, out row) && column < row.Length && row[column] != string.Empty) return row[column];
		return key;
	} //Translate
} //eTranslate
