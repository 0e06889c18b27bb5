using UnityEngine;

/// <summary>
/// The store panel: fills its entries and pays for what they buy.
/// </summary>
public class UIStore : UIPanelGeneric
{
	public UIStoreItem[] items;

	public bool visible
	{
		get { return gameObject.activeSelf; }
	}

	void Start()
	{
		FillItems();
	}

	void FillItems()
	{
		foreach (UIStoreItem storeItem in items)
		{
			storeItem.Fill();
		}
	}

	/// <summary>
	/// Coin entries are paid from totalCoins and do nothing when the coins are short; real_keys
	/// entries go to the app store.
	/// </summary>
	public void ButtonBuyClicked(string name, ItemCosts.ITEM item)
	{
		if (name.Equals("real_keys"))
		{
			InAppCore.purchase(item);
			return;
		}
		// HEADSTART marks an upgrade that has no next level.
		if (name.Contains("coins_upgrade") && item == ItemCosts.ITEM.HEADSTART)
		{
			return;
		}
		int cost = name.Contains("item_skip") ? GlobalData.GetSkipCost(MissionControl.missionLevel) : ItemCosts.costs[item];
		if (GlobalData.totalCoins < cost)
		{
			return;
		}
		GlobalData.totalCoins -= cost;
		switch (name)
		{
		case "coins_upgrade_shot":
			GlobalData.levelPowerShot++;
			break;
		case "coins_upgrade_jump":
			GlobalData.levelJump++;
			break;
		case "coins_upgrade_magnet":
			GlobalData.levelMagnet++;
			break;
		case "coins_upgrade_x2score":
			GlobalData.levelX2Score++;
			break;
		case "coins_upgrade_x2coin":
			GlobalData.levelX2Coins++;
			break;
		default:
			if (name.Contains("item_skip"))
			{
				MissionControl.missionLevel++;
			}
			else if (item == ItemCosts.ITEM.SHIRT)
			{
				GlobalData.nSamarretes++;
			}
			else if (item == ItemCosts.ITEM.HEADSTART)
			{
				GlobalData.nInitialShoot++;
			}
			else if (item == ItemCosts.ITEM.PLUS5)
			{
				GlobalData.nInitialPlus5++;
			}
			break;
		}
		FillItems();
		GlobalData.ui.uiHome.updateLabels();
	}
}
