using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the names of the shop items bought, in PlayerPrefs, and the item in use.
/// </summary>
public class ShopHandler : MonoBehaviour
{
	public static ShopHandler instance;

	public ShopItem shopItemToUse;

	void Awake()
	{
		instance = this;
	}

	public List<string> GetBoughtItemsNames()
	{
		return new List<string>(PlayerPrefs.GetString("boughtItems").Split('|', StringSplitOptions.RemoveEmptyEntries));
	}

	/// <summary>
	/// Saves the name, pays the price in coins and takes the item into use.
	/// </summary>
	public void UnlockShopItem(ShopItem shopItem)
	{
		List<string> names = GetBoughtItemsNames();
		names.Add(shopItem.name);
		PlayerPrefs.SetString("boughtItems", string.Join("|", names));
		ScoreHandler.instance.increaseSpecialPoints(-shopItem.price);
		shopItemToUse = shopItem;
	}
}
