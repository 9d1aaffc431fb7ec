/*
 * Data holder for an item's id, icon and price, with a status that starts as "locked".
 */
using UnityEngine;

[System.Serializable]
public class InventoryItem : MonoBehaviour {

	public string id;
	public Transform icon;
	[HideInInspector]
	public string status = "locked";
	public int price = 100;
}
