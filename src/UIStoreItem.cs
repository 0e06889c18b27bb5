/*
 * Fills in one store entry's labels, button and progress bar, and decides whether it can be bought
 * with coins. Everything depends on the serialized name string and the item value. Fill writes
 * prices from ItemCosts.costs or from in-app product prices, and owned counts from GlobalData. For
 * the five power-up upgrades, both Fill and CanBuy turn the current level into the next level's
 * item and store it in item. ButtonBuyClicked then passes that item to the store, so Fill or
 * CanBuy must run first for those entries.
 */
using UnityEngine;

public class UIStoreItem : MonoBehaviour
{
    /// <summary>
    /// This field hides the inherited Object.name, so every name check below reads this serialized
    /// string and not the GameObject's name.
    /// </summary>
    public string               name;
    public UILabel              labelCurrent;
    /// <summary>
    /// For upgrade entries, Fill and CanBuy overwrite this with the next-level item, or with
    /// HEADSTART when the level has no next step.
    /// </summary>
    public ItemCosts.ITEM       item;

    public UILabel              labelName;
    public UILabel              labelButton;
    public UIButton             button;
    public UISprite             spriteProgress;

    /// <summary>
    /// Each branch is chosen by matching name: "coins_item" and "item_skip" are substring tests,
    /// the others exact matches, and they are tried in order, so the first match wins.
    /// </summary>
    public void Fill()
    {
        // Makes the background sprite recompute its anchors before the labels are changed.
        GetComponent<UISprite>().UpdateAnchors();

        if (button != null)
        {
            // Re-enables the button each time, because an upgrade at level 5 disables it and the
            // same item may be filled again later.
            button.isEnabled = true;
        }

        if (name.Contains("coins_item"))
        {
            // The bracketed hex is an NGUI colour tag; ffff00 renders the price in yellow.
            labelButton.text = "[ffff00]"+LocaleManager.formatNumber(ItemCosts.costs[item]);
            if (item == ItemCosts.ITEM.SHIRT)
            {
                // The literal is formatted by replacing its "n" placeholder with the owned count
                // for the matching consumable.
                labelCurrent.text =LocaleManager.getLiteral("store_current_n","n",GlobalData.nSamarretes.ToString());
            }
            if (item == ItemCosts.ITEM.HEADSTART)
            {
                labelCurrent.text =LocaleManager.getLiteral("store_current_n","n",GlobalData.nInitialShoot.ToString());
            }
            if (item == ItemCosts.ITEM.PLUS5)
            {
                labelCurrent.text =LocaleManager.getLiteral("store_current_n","n",GlobalData.nInitialPlus5.ToString());
            }
            
        }
        else if(name.Equals("real_keys"))
        {
            // Amount shown in labelCurrent by the check at the end of this branch; entries that do
            // not set it keep 10.
            int number = 10;
            if (item == ItemCosts.ITEM.TIER1_CUPS)
            {
                number = 10;
                // Each cup tier reads its price from a fixed position in
                // InAppCore.getProductList(), 0 through 5 for tiers 1 through 6, so the product
                // list order must match these tiers.
                labelButton.text = "[ffffff]"+LocaleManager.getLiteral("BUY")+"[-]\n[ffff00]"+InAppCore.getProductList()[0].price+"[-]";
            }
            else if (item == ItemCosts.ITEM.TIER2_CUPS)
            {
                number = 25;
                labelButton.text = "[ffffff]"+LocaleManager.getLiteral("BUY")+"[-]\n[ffff00]"+InAppCore.getProductList()[1].price+"[-]";
            }
            else if (item == ItemCosts.ITEM.TIER3_CUPS)
            {
                number = 60;
                labelButton.text = "[ffffff]"+LocaleManager.getLiteral("BUY")+"[-]\n[ffff00]"+InAppCore.getProductList()[2].price+"[-]";
            }
            else if (item == ItemCosts.ITEM.TIER4_CUPS)
            {
                number = 175;
                labelButton.text = "[ffffff]" + LocaleManager.getLiteral("BUY") + "[-]\n[ffff00]" + InAppCore.getProductList()[3].price + "[-]";
            }
            else if (item == ItemCosts.ITEM.TIER5_CUPS)
            {
                number = 400;
                labelButton.text = "[ffffff]" + LocaleManager.getLiteral("BUY") + "[-]\n[ffff00]" + InAppCore.getProductList()[4].price + "[-]";
            }
            else if (item == ItemCosts.ITEM.TIER6_CUPS)
            {
                number = 1000;
                labelButton.text = "[ffffff]" + LocaleManager.getLiteral("BUY") + "[-]\n[ffff00]" + InAppCore.getProductList()[5].price + "[-]";
            }
            else if (item == ItemCosts.ITEM.COINS1)
            {
                number = 2500;
                // Coin packs show their ItemCosts value instead of an in-app price and get no
                // colour tag.
                labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
            }
            else if (item == ItemCosts.ITEM.COINS2)
            {
                number = 15000;
                labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
            }
            else if (item == ItemCosts.ITEM.COINS3)
            {
                number = 50000;
                labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
            }
            else if (item == ItemCosts.ITEM.COINS4)
            {
                number = 150000;
                labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
            }
            else if (item == ItemCosts.ITEM.COINS5)
            {
                number = 500000;
                labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
            }
            else if(item == ItemCosts.ITEM.DOUBLE_COINS_1)
            {
                number = 10;
                labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
                // Double-coin entries show a localized duration text in labelCurrent, which the
                // check below then leaves alone.
                labelCurrent.text = LocaleManager.getLiteral("TIER_1_DOUBLECOINS_DURATION");
            }
            else if(item == ItemCosts.ITEM.DOUBLE_COINS_2)
            {
                number = 30;
                labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
                labelCurrent.text = LocaleManager.getLiteral("TIER_2_DOUBLECOINS_DURATION");
            }
            else if(item == ItemCosts.ITEM.DOUBLE_COINS_3)
            {
                number = 60;
                labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
                labelCurrent.text = LocaleManager.getLiteral("TIER_3_DOUBLECOINS_DURATION");
            }
            else if(item == ItemCosts.ITEM.DOUBLE_COINS_4)
            {
                number = 120;
                labelButton.text = LocaleManager.formatNumber(ItemCosts.costs[item]);
                labelCurrent.text = LocaleManager.getLiteral("TIER_4_DOUBLECOINS_DURATION");
            }
            else if(item == ItemCosts.ITEM.MODEL_ALL)
            {
                // The two model bundles take their prices from products looked up by fixed ID, not
                // from a position in the product list.
                labelButton.text = "[ffffff]"+LocaleManager.getLiteral("BUY")+"[-]\n[ffff00]"+InAppCore.getProductByID(14).price+"[-]";

            }
            else if(item == ItemCosts.ITEM.MODEL_ALL2)
            {
                Debug.Log("store2");
                labelButton.text = "[ffffff]"+LocaleManager.getLiteral("BUY")+"[-]\n[ffff00]"+InAppCore.getProductByID(18).price+"[-]";
            }


            // Writes the amount only for entries that are not double-coin items, which keep their
            // duration text, and skips entries that have no labelCurrent.
            if (labelCurrent != null && item!=ItemCosts.ITEM.DOUBLE_COINS_1 && item!=ItemCosts.ITEM.DOUBLE_COINS_2&& item!=ItemCosts.ITEM.DOUBLE_COINS_3 && item!=ItemCosts.ITEM.DOUBLE_COINS_4)
            {
                labelCurrent.text = LocaleManager.formatNumber(number);
            }
        }
        else if (name.Equals("coins_upgrade_shot"))
        {
            labelName.text = LocaleManager.getLiteral("flying_shot") +" Lv."+GlobalData.levelPowerShot.ToString();
            // HEADSTART stands for "no next level" in all five upgrade branches; any level other
            // than 1 to 4 leaves it in place.
            ItemCosts.ITEM nextitem = ItemCosts.ITEM.HEADSTART;
            if (GlobalData.levelPowerShot == 1)
            {
                nextitem = ItemCosts.ITEM.POWER_SHOOT_LEVEL2;
            }
            else if (GlobalData.levelPowerShot == 2)
            {
                nextitem = ItemCosts.ITEM.POWER_SHOOT_LEVEL3;
            }
            else if (GlobalData.levelPowerShot == 3)
            {
                nextitem = ItemCosts.ITEM.POWER_SHOOT_LEVEL4;
            }
            else if (GlobalData.levelPowerShot == 4)
            {
                nextitem = ItemCosts.ITEM.POWER_SHOOT_LEVEL5;
            }
            else if (GlobalData.levelPowerShot == 5)
            {
                // At level 5 the button shows MAX_POWER and is disabled; because nextitem stays
                // HEADSTART, the price write below does not overwrite this.
                labelButton.text = "[ffff00]"+LocaleManager.getLiteral("MAX_POWER");
                if (button != null)
                {
                    button.isEnabled = false;
                }
            }
            
            
            if(spriteProgress!=null)
            {
                // The bar fills in steps of one fifth; level 3 gives 3/5 = 0.6.
                spriteProgress.fillAmount = (((float)GlobalData.levelPowerShot)/5f);
            }
            // Stores the next-level item so that ButtonBuyClicked buys that level rather than the
            // one set in the Inspector.
            item = nextitem;
            if (nextitem != ItemCosts.ITEM.HEADSTART)
            {
                labelButton.text = "[ffff00]"+LocaleManager.formatNumber(ItemCosts.costs[nextitem]);
            }
        }
        else if(name.Equals("coins_upgrade_jump"))
        {
            labelName.text = LocaleManager.getLiteral("power_jump_name")+" Lv."+GlobalData.levelJump.ToString();
            ItemCosts.ITEM nextitem = ItemCosts.ITEM.HEADSTART;
            if (GlobalData.levelJump == 1)
            {
                nextitem = ItemCosts.ITEM.POWER_BOOTS_LEVEL2;
            }
            else if (GlobalData.levelJump == 2)
            {
                nextitem = ItemCosts.ITEM.POWER_BOOTS_LEVEL3;
            }
            else if (GlobalData.levelJump == 3)
            {
                nextitem = ItemCosts.ITEM.POWER_BOOTS_LEVEL4;
            }
            else if (GlobalData.levelJump == 4)
            {
                nextitem = ItemCosts.ITEM.POWER_BOOTS_LEVEL5;
            }
            else if (GlobalData.levelJump == 5)
            {
                labelButton.text = "[ffff00]"+LocaleManager.getLiteral("MAX_POWER");
                if (button != null)
                {
                    button.isEnabled = false;
                }
            } 

            if(spriteProgress!=null)
            {
                spriteProgress.fillAmount = (((float)GlobalData.levelJump)/5f);
            }   
            
            item = nextitem;
            if (nextitem != ItemCosts.ITEM.HEADSTART)
            {
                labelButton.text = "[ffff00]"+LocaleManager.formatNumber(ItemCosts.costs[nextitem]);
            }
        }
        else if(name.Equals("coins_upgrade_magnet"))
        {
            labelName.text =LocaleManager.getLiteral("power_magnet_name")+" Lv."+GlobalData.levelMagnet.ToString();
            ItemCosts.ITEM nextitem = ItemCosts.ITEM.HEADSTART;
            if (GlobalData.levelMagnet == 1)
            {
                nextitem = ItemCosts.ITEM.POWER_MAGNET_LEVEL2;
            }
            else if (GlobalData.levelMagnet == 2)
            {
                nextitem = ItemCosts.ITEM.POWER_MAGNET_LEVEL3;
            }
            else if (GlobalData.levelMagnet == 3)
            {
                nextitem = ItemCosts.ITEM.POWER_MAGNET_LEVEL4;
            }
            else if (GlobalData.levelMagnet == 4)
            {
                nextitem = ItemCosts.ITEM.POWER_MAGNET_LEVEL5;
            }
            else if (GlobalData.levelMagnet == 5)
            {
                labelButton.text = "[ffff00]"+LocaleManager.getLiteral("MAX_POWER");
                if (button != null)
                {
                    button.isEnabled = false;
                }
            }

            if(spriteProgress!=null)
            {
                spriteProgress.fillAmount = (((float)GlobalData.levelMagnet)/5f);
            }     
            
            item = nextitem;
            if (nextitem != ItemCosts.ITEM.HEADSTART)
            {
                labelButton.text = "[ffff00]"+LocaleManager.formatNumber(ItemCosts.costs[nextitem]);
            }
        }else if(name.Equals("coins_upgrade_x2score"))
        {
            labelName.text =LocaleManager.getLiteral("power_x2score_name")+" Lv."+GlobalData.levelX2Score.ToString();
            ItemCosts.ITEM nextitem = ItemCosts.ITEM.HEADSTART;
            if (GlobalData.levelX2Score == 1)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCORE_LEVEL2;
            }
            else if (GlobalData.levelX2Score == 2)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCORE_LEVEL3;
            }
            else if (GlobalData.levelX2Score == 3)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCORE_LEVEL4;
            }
            else if (GlobalData.levelX2Score == 4)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCORE_LEVEL5;
            }
            else if (GlobalData.levelX2Score == 5)
            {
                labelButton.text = "[ffff00]"+LocaleManager.getLiteral("MAX_POWER");
                if (button != null)
                {
                    button.isEnabled = false;
                }
            }

            
            if(spriteProgress!=null)
            {
                spriteProgress.fillAmount = (((float)GlobalData.levelX2Score)/5f);
            }     
            item = nextitem;
            if (nextitem != ItemCosts.ITEM.HEADSTART)
            {
                labelButton.text = "[ffff00]"+LocaleManager.formatNumber(ItemCosts.costs[nextitem]);
            }
        }else if(name.Equals("coins_upgrade_x2coin"))
        {
            labelName.text = LocaleManager.getLiteral("power_x2Coin_name")+" Lv."+GlobalData.levelX2Coins.ToString();
            ItemCosts.ITEM nextitem = ItemCosts.ITEM.HEADSTART;
            if (GlobalData.levelX2Coins == 1)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL2;
            }
            else if (GlobalData.levelX2Coins == 2)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL3;
            }
            else if (GlobalData.levelX2Coins == 3)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL4;
            }
            else if (GlobalData.levelX2Coins == 4)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL5;
            }
            else if (GlobalData.levelX2Coins == 5)
            {
                labelButton.text = "[ffff00]"+LocaleManager.getLiteral("MAX_POWER");
                if (button != null)
                {
                    button.isEnabled = false;
                }
            }

            if(spriteProgress!=null)
            {
                spriteProgress.fillAmount = (((float)GlobalData.levelX2Coins)/5f);
            } 
            
            item = nextitem;
            if (nextitem != ItemCosts.ITEM.HEADSTART)
            {
                labelButton.text = "[ffff00]"+LocaleManager.formatNumber(ItemCosts.costs[nextitem]);
            }
        }
        else if (name.Contains("item_skip"))
        {
            // Needs at least one character after the "item_skip" prefix; Substring throws when
            // there is none, and int.Parse throws when that character is not a digit.
            int mission = int.Parse(name.Substring("item_skip".Length, 1));
            // The cost comes from the current mission level, not from the item field.
            labelButton.text = "[ffff00]" + LocaleManager.formatNumber(GlobalData.GetSkipCost(MissionControl.missionLevel));
        }
    }

    /// <summary>
    /// Returns true only when the entry is a coin item or an upgrade with a next level, and the
    /// player's coins cover that cost; every other case falls through to false.
    /// </summary>
    public bool CanBuy()
    {
        // Checks the real GameObject name of the grandparent in the hierarchy; entries under
        // ScrollPanelMoney are never coin purchases.
        if (transform.parent.parent.name.Equals("ScrollPanelMoney"))
        {
            return false; // es moneda només
        }

        if (name.Contains("coins_item"))
        {
            // Having exactly the cost is enough, because the comparison is greater-than-or-equal.
            return(GlobalData.totalCoins >= ItemCosts.costs[item]);
        }
        else if (name.Equals("coins_upgrade_shot"))
        {
            ItemCosts.ITEM nextitem = ItemCosts.ITEM.HEADSTART;
            if (GlobalData.levelPowerShot == 1)
            {
                nextitem = ItemCosts.ITEM.POWER_SHOOT_LEVEL2;
            }
            else if (GlobalData.levelPowerShot == 2)
            {
                nextitem = ItemCosts.ITEM.POWER_SHOOT_LEVEL3;
            }
            else if (GlobalData.levelPowerShot == 3)
            {
                nextitem = ItemCosts.ITEM.POWER_SHOOT_LEVEL4;
            }
            else if (GlobalData.levelPowerShot == 4)
            {
                nextitem = ItemCosts.ITEM.POWER_SHOOT_LEVEL5;
            }
            // Like Fill, this also sets item to the next level, so calling CanBuy alone is enough
            // to prepare ButtonBuyClicked.
            item = nextitem;
            // At level 5, or any level outside 1 to 4, the sentinel stays, this test fails and the
            // method reaches the final false.
            if (nextitem != ItemCosts.ITEM.HEADSTART)
            {
                return(GlobalData.totalCoins >= ItemCosts.costs[nextitem]);
            }
        }
        else if(name.Equals("coins_upgrade_jump"))
        {
            ItemCosts.ITEM nextitem = ItemCosts.ITEM.HEADSTART;
            if (GlobalData.levelJump == 1)
            {
                nextitem = ItemCosts.ITEM.POWER_BOOTS_LEVEL2;
            }
            else if (GlobalData.levelJump == 2)
            {
                nextitem = ItemCosts.ITEM.POWER_BOOTS_LEVEL3;
            }
            else if (GlobalData.levelJump == 3)
            {
                nextitem = ItemCosts.ITEM.POWER_BOOTS_LEVEL4;
            }
            else if (GlobalData.levelJump == 4)
            {
                nextitem = ItemCosts.ITEM.POWER_BOOTS_LEVEL5;
            }
            item = nextitem;
            if (nextitem != ItemCosts.ITEM.HEADSTART)
            {
                return (GlobalData.totalCoins >= ItemCosts.costs[nextitem]);
            }
        }
        else if(name.Equals("coins_upgrade_magnet"))
        {
            ItemCosts.ITEM nextitem = ItemCosts.ITEM.HEADSTART;
            if (GlobalData.levelMagnet == 1)
            {
                nextitem = ItemCosts.ITEM.POWER_MAGNET_LEVEL2;
            }
            else if (GlobalData.levelMagnet == 2)
            {
                nextitem = ItemCosts.ITEM.POWER_MAGNET_LEVEL3;
            }
            else if (GlobalData.levelMagnet == 3)
            {
                nextitem = ItemCosts.ITEM.POWER_MAGNET_LEVEL4;
            }
            else if (GlobalData.levelMagnet == 4)
            {
                nextitem = ItemCosts.ITEM.POWER_MAGNET_LEVEL5;
            }
            item = nextitem;
            if (nextitem != ItemCosts.ITEM.HEADSTART)
            {
                return (GlobalData.totalCoins >= ItemCosts.costs[nextitem]);
            }
        }
        else if(name.Equals("coins_upgrade_x2score"))
        {
            ItemCosts.ITEM nextitem = ItemCosts.ITEM.HEADSTART;
            if (GlobalData.levelX2Score == 1)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCORE_LEVEL2;
            }
            else if (GlobalData.levelX2Score == 2)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCORE_LEVEL3;
            }
            else if (GlobalData.levelX2Score == 3)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCORE_LEVEL4;
            }
            else if (GlobalData.levelX2Score == 4)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCORE_LEVEL5;
            }
            item = nextitem;
            if (nextitem != ItemCosts.ITEM.HEADSTART)
            {
                return (GlobalData.totalCoins >= ItemCosts.costs[nextitem]);
            }
        }else if(name.Equals("coins_upgrade_x2coin"))
        {
            ItemCosts.ITEM nextitem = ItemCosts.ITEM.HEADSTART;
            if (GlobalData.levelX2Coins == 1)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL2;
            }
            else if (GlobalData.levelX2Coins == 2)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL3;
            }
            else if (GlobalData.levelX2Coins == 3)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL4;
            }
            else if (GlobalData.levelX2Coins == 4)
            {
                nextitem = ItemCosts.ITEM.POWER_X2SCOIN_LEVEL5;
            }
            item = nextitem;
            if (nextitem != ItemCosts.ITEM.HEADSTART)
            {
                return (GlobalData.totalCoins >= ItemCosts.costs[nextitem]);
            }
        }
        // Reached by in-app entries, skip items, unknown names and maxed or out-of-range upgrades.
        return false;
    }
    
    public void ButtonBuyClicked()
    {
        // Sends the item as it currently is, which for upgrades is the value last set by Fill or
        // CanBuy.
        GlobalData.ui.uiStore.ButtonBuyClicked(name, item);
    }
    
}
