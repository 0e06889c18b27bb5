/*
 * A character-selection carousel that rotates a 3D camera toward one of several models and keeps
 * the name label and buy button in step with the selected one. Swipes change selectedTarget,
 * wrapping at both ends. centerOnTarget then refreshes the GUI and computes a target rotation, and
 * Update blends the camera into it over about half a second before playing a voice clip chosen by
 * index. actualitzaGui shows PLAY for purchased characters; for the others it shows an in-app
 * price, or the coin cost when no product applies. buyCharacter marks one character or a group as
 * purchased, saves, and re-centres.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICharacterController : MonoBehaviour
{
	/// <summary>
	/// Resolved by GameObject name in Init; only its rotation is changed here, never its position.
	/// </summary>
	GameObject                              camera3D;

	/// <summary>
	/// Order matters: selectedTarget indexes this list, and the sound switch in Update is keyed on
	/// the same index.
	/// </summary>
	public List<character>                  characters;

	[System.Serializable]
	public class character
	{
		public GameObject                       model;
		public CharactersData.Character.MODEL        tipus;
	}

	public CharactersData                   charData;

	public GameObject                       buttonBuy;

	private UILabel				labelCost;
	private UISprite			spriteCoins;
	private UISprite			spriteStart;
    /// <summary>
    /// Lerp factor that climbs from 0 to 1 while isRotating is set; its -1 start value is not read
    /// before centerOnTarget sets it to 0.
    /// </summary>
    private float ftime= -1;
    /// <summary>
    /// Index into characters, not a preset number; it stays within 0..numChars-1 only through
    /// rightClick and leftClick.
    /// </summary>
    public int selectedTarget;
    private UILabel charName;
    /// <summary>
    /// Cached from characters.Count in Init, so the wrap-around bounds go stale if the list changes
    /// after that.
    /// </summary>
    private int  numChars;
    private bool isRotating;
    /// <summary>
    /// Rotation the camera is blending toward; centerOnTarget sets it, and Update copies it exactly
    /// once the blend ends.
    /// </summary>
    Quaternion rFinal;
    /// <summary>
    /// Re-fetches every reference each time it runs, because actualitzaGui calls it on entry and
    /// may run before Start.
    /// </summary>
    void Init()
    {
        charData = GlobalData.characterData;

        charName = gameObject.transform.FindChild("LabelCharSelected").GetComponent<UILabel>();

        numChars = characters.Count;
		labelCost = buttonBuy.transform.FindChild("lblPrice").GetComponent<UILabel>();
		spriteCoins = buttonBuy.transform.FindChild("coinSprite").GetComponent<UISprite>();
		spriteStart = buttonBuy.transform.FindChild("startSprite").GetComponent<UISprite>();

        isRotating = false;
        camera3D = GameObject.Find("Camera3D");

    }

    void Start()
    {
        Init();
        GlobalData.ui.uiHome.updateLabels();
    }
    
    void Update()
    {
        // Swipes are ignored while the mystery state is active or the store is visible, so the
        // carousel cannot turn behind those screens.
        if (GlobalData.ui != null && (GlobalData.ui.getState() == UI.STATE.MYSTERY) || GlobalData.ui.uiStore.visible)
            return;

        InputManager.INPUT  action = InputManager.getInputNoList();

        switch (action)
        {
            // Swiping left steps forward through the list and swiping right steps back.
            case InputManager.INPUT.SWIPE_LEFT:
                rightClick();
            break;
            
            case InputManager.INPUT.SWIPE_RIGHT:
                leftClick();
                break;
        }

        if (isRotating)
        {
            // Interpolating from the current rotation rather than a fixed start gives an ease-out,
            // since each frame covers a larger share of a shrinking gap.
            camera3D.transform.rotation = Quaternion.Lerp(camera3D.transform.rotation, rFinal, ftime);
            // Advances at twice real time, so ftime reaches 1 after 0.5 s; at 60 fps that is about
            // 15 frames of roughly 0.033 each.
            ftime += Time.deltaTime * 2;
            ftime = Mathf.Clamp(ftime, 0, 1);
            if (ftime >= 1)
            {
                isRotating = false;
                // Snaps to the exact target so no leftover difference from the Lerp remains.
                camera3D.transform.rotation = rFinal;

                //so
                switch(selectedTarget)
                {
                // Slot 0 has no case and plays nothing; the int Random.Range excludes its upper
                // bound, so Range(1, 3) yields 1 or 2 and Range(1, 4) yields 1 to 3.
                case 1: //wizard
                    AudioManager.instance.PlayOnceSingle("s_init_game" + Random.Range(1, 3), 1.0f);
                    break;
                case 2: //vegetta
                    AudioManager.instance.PlayOnceSingle("v_eligeme1", 1.0f);
                    break;
                case 3: //willy
                    AudioManager.instance.PlayOnceSingle("w_eligeme" + Random.Range(1, 4), 1.0f);
                    break;
                case 4: //rubi
                    AudioManager.instance.PlayOnceSingle("r_eligeme" + Random.Range(1, 3), 1.0f);
                    break;
                case 5: //alexby
                    AudioManager.instance.PlayOnceSingle("a_eligeme" + Random.Range(1, 3), 1.0f);
                    break;
                case 6: //mangelrogel
                    AudioManager.instance.PlayOnceSingle("m_eligeme_" + Random.Range(1, 3), 1.0f);
                    break;
                }
            }
        }
    }

    public void centerOnTarget()
    {
		// Throws if selectedTarget is outside the list, for example when the list is empty.
		GameObject target = characters[selectedTarget].model;
		// Refreshes the labels before starting the turn, so they change at once and not when the
		// camera arrives.
		actualitzaGui(getCharActual());
        rFinal = Quaternion.LookRotation(target.transform.position - camera3D.transform.position, Vector3.up);

        // Adds a -20 degree pitch about the local X axis on top of the look-at rotation, which
        // tilts the view relative to facing the model directly.
        rFinal *= Quaternion.Euler(-20, 0, 0);
        ftime = 0;
        isRotating = true;
    }

	public CharactersData.Character		getCharActual()
	{
		// The slot's MODEL value, cast to int, is used as the preset number for the lookup.
		CharactersData.Character cd = charData.GetCharacterWithPreset((int)characters[selectedTarget].tipus);
		return cd;
	}

	public void				buyCharacter(CharactersData.Character.MODEL model)
	{
		// WIZARD and BUNDLE2 act as bundles that each unlock three models at once; any other value
		// unlocks only the entry with that exact model.
		if (model == CharactersData.Character.MODEL.WIZARD)
		{
			//Desbloquea mago, vegetta y willyrex
			foreach(CharactersData.Character cd in charData.characters)
			{
				if(cd.model == CharactersData.Character.MODEL.WIZARD || cd.model == CharactersData.Character.MODEL.VEGETTA || cd.model == CharactersData.Character.MODEL.WILLYREX)
				{
					cd.purchased = true;
				}
			}
			
			GlobalData.SavePurchasedCostumes();

            // Uses fixed positions in charData.characters, 0 here and 5 below, rather than the
            // bought model.
            actualitzaGui(charData.characters[0]);
		}
        else if (model == CharactersData.Character.MODEL.BUNDLE2)
        {
            foreach (CharactersData.Character cd in charData.characters)
            {
                if (cd.model == CharactersData.Character.MODEL.ALEXBY || cd.model == CharactersData.Character.MODEL.MANGELROGEL || cd.model == CharactersData.Character.MODEL.RUBIUS)
                {
                    cd.purchased = true;
                }
            }

            GlobalData.SavePurchasedCostumes();
            actualitzaGui(charData.characters[5]);
        }
		else
        {
			// Stops at the first matching entry; if none matches, nothing is marked purchased and
			// nothing is saved.
			foreach(CharactersData.Character cd in charData.characters)
            {
				if(cd.model == model)
                {
					cd.purchased = true;
                    actualitzaGui(cd);
					GlobalData.SavePurchasedCostumes();
				    break;
                }
            }


		}

        // centerOnTarget calls actualitzaGui again for the selected slot, so the labels end up
        // showing that slot whichever entry the branches above passed in.
        centerOnTarget();
        
	}

	public void				actualitzaGui(CharactersData.Character cd)
	{
        // Runs before the null check, so references are refreshed even when there is no character
        // to show.
        Init();

		if (cd == null)
			return;

		charName.text =  cd.name;

		// Defaults to the start icon; the unpurchased branch swaps this to the coin icon.
		spriteCoins.enabled = false;
		spriteStart.enabled = true;

		// The coin cost is the fallback text; it stays unless the character is purchased or an
		// in-app product is found below.
		string priceLabel = LocaleManager.formatNumber(cd.cost.cost);

		if(cd.purchased)
		{
			priceLabel = LocaleManager.getLiteral("PLAY");
		}
		else
		{
			spriteCoins.enabled = true;
			spriteStart.enabled = false;

			//go iap
			InAppCore.InAppProduct iap = null;
			// presetNum values without a case, such as 3, leave iap null, so the coin cost is
			// shown.
			switch(cd.presetNum)
			{
				case 0:
				iap = InAppCore.getProductByID(11);
				break;
				case 1:
				iap = InAppCore.getProductByID(13);
				break;
				case 2:
				iap = InAppCore.getProductByID(12);
				break;
                case 4:
                    iap = InAppCore.getProductByID(15);
                    break;
                case 5:
                    iap = InAppCore.getProductByID(16);
                    break;
                case 6:
                    iap = InAppCore.getProductByID(17);
                    break;
			}

			if(iap!=null)
			{
				priceLabel = iap.price;
			}
		}

		labelCost.text = priceLabel;
	}
    
    public void rightClick()
    {
        AudioManager.instance.PlayOnce("MENU_Cambio personaje", 1.0f);
        selectedTarget++;
        // Wraps forward; with 7 characters, going from 6 gives 7, which is greater than 6, so the
        // index resets to 0.
        if (selectedTarget > numChars-1)
        {
            selectedTarget = 0;
        }
        centerOnTarget();

    }
    public void leftClick()
    {
        AudioManager.instance.PlayOnce("MENU_Cambio personaje", 1.0f);
        selectedTarget--;
        if (selectedTarget < 0)
        {
            // Wraps backward; going from 0 gives -1, so the index becomes the last slot,
            // numChars-1.
            selectedTarget = numChars-1;
        }
        centerOnTarget();

    }
}
