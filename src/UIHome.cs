/*
 * Home panel with the coin total, which UIStore refreshes after a purchase.
 */
using UnityEngine;

public class UIHome : UIPanelGeneric
{
	public UILabel labelCoins;

	public void updateLabels()
	{
		labelCoins.text = LocaleManager.formatNumber(GlobalData.totalCoins);
	}
}
