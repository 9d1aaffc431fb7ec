using UnityEngine;

/// <summary>
/// One unlockable look of the diver, listed in GameControl.themes and shown in the Inventory.
/// </summary>
[System.Serializable]
public class Theme {

	public enum Rarity { Normal, Rare, Epic, Legendary }

	public Transform icon;
	public string id = string.Empty;
	public string title = string.Empty;
	public string status = string.Empty;
	public Rarity rarity;
	public bool hidden;
	public string hiddenMenu = string.Empty;
	public string hiddenMessage = string.Empty;
	public string collect = string.Empty;
}
