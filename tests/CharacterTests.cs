/*
 * Checks character selection in the example: the customizer showing one preset's model, the
 * characters list named from the locale, the carousel moved by swipes and clicks, the price label,
 * and purchases saved to prefs and restored when a new scene is built and its first frame runs.
 * Labels are read from child objects found by name under the carousel and its buy button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests
{
	/// <summary>
	/// Not readonly, since some tests build a second scene mid-test.
	/// </summary>
	Scene scene = Fresh.Scene();

	string nameLabel
	{
		get { return scene.carousel.transform.FindChild("LabelCharSelected").GetComponent<UILabel>().text; }
	}

	string priceLabel
	{
		get { return scene.carousel.buttonBuy.transform.FindChild("lblPrice").GetComponent<UILabel>().text; }
	}

	CharactersData.Character Character(int preset)
	{
		return scene.characters.GetCharacterWithPreset(preset);
	}

	[Fact]
	public void SetCurrentPresetShowsOnlyThePresetsModelWithItsAvatar()
	{
		CharacterCustomizer customizer = scene.customizer;
		customizer.preset = 4;
		customizer.SetCurrentPreset();
		for (int i = 0; i < customizer.skinnedMeshRenderers.Length; i++)
		{
			Assert.Equal(i == 4, customizer.skinnedMeshRenderers[i].transform.parent.gameObject.activeSelf);
			Assert.Equal(i == 4, customizer.skinnedMeshRenderers[i].enabled);
		}
		Assert.Same(customizer.avatars[4], customizer.animator.avatar);
		Assert.Equal("Rubius", customizer.name);

		customizer.preset = 9;
		customizer.SetCurrentPreset();
		Assert.True(customizer.skinnedMeshRenderers[4].transform.parent.gameObject.activeSelf);
		Assert.Same(customizer.avatars[4], customizer.animator.avatar);
		// Preset 9 has no model, so preset 4 stays shown with its avatar and name.
		Assert.Equal("Rubius", customizer.name);
	}

	[Fact]
	public void StartNamesCharactersFromTheLocaleAndCentresTheCarouselOnTheCurrentPreset()
	{
		Assert.Equal(CharactersData.Character.MODEL.RUBIUS, Character(4).model);
		Assert.Null(Character(9));
		Assert.Equal("Staxx", Character(0).name);
		// Preset 0 sits at position 1 (see GetPositionWithPreset), so the carousel starts there.
		Assert.Equal(1, scene.carousel.selectedTarget);
		Assert.Equal("Staxx", nameLabel);
		Assert.Equal("PLAY", priceLabel);
	}

	[Fact]
	public void GetPositionWithPresetPutsTheWizardFirst()
	{
		// Presets 0 to 6 go to positions 1, 2, 3, 0, 4, 5, 6, and the unknown preset 9 gives 0.
		Assert.Equal(new[] { 1, 2, 3, 0, 4, 5, 6, 0 }, new[] { 0, 1, 2, 3, 4, 5, 6, 9 }.Select(scene.characters.GetPositionWithPreset));
	}

	[Fact]
	public void SavedPurchasesAreRestoredInANewSceneAndAnUnreadableValueKeepsTheFlag()
	{
		Character(0).purchased = false;
		Character(2).purchased = true;
		GlobalData.SavePurchasedCostumes();
		// Stores an unreadable value for COSTUME_5, so the flag set in the new scene before its
		// first frame survives the restore.
		Keys.SetString("COSTUME_5", "not a costume");
		scene.characters.characters[5].purchased = true;

		// Built without Fresh, so saved prefs stay; the frame after it runs Awake and Start, which
		// restore purchases.
		scene = Scene.Build();
		scene.characters.characters[5].purchased = true;
		PlayerLoop.Frame();
		Assert.False(Character(0).purchased);
		Assert.True(Character(2).purchased);
		Assert.True(Character(5).purchased);
		Assert.False(Character(6).purchased);
	}

	[Fact]
	public void SwipesTurnTheCameraToTheNextCharacterAndPlayItsVoice()
	{
		// A 300-pixel drag to the left moves the selection from 1 to 2.
		Fresh.Drag(-300f, 0f);
		Assert.Equal(2, scene.carousel.selectedTarget);
		Assert.Equal("Vegetta", nameLabel);
		Fresh.Wait(1f);
		Transform camera = GameObject.Find("Camera3D").transform;
		Quaternion expected = Quaternion.LookRotation(scene.carousel.characters[2].model.transform.position - camera.position, Vector3.up) * Quaternion.Euler(-20f, 0f, 0f);
		// An exact struct comparison, so after 1 s the camera must face the model tilted by -20
		// degrees about X, with no residue.
		Assert.Equal(expected, camera.rotation);
		Assert.Equal("v_eligeme1", scene.audio.soundOneSource.clip.name);

		Fresh.Drag(300f, 0f);
		Assert.Equal(1, scene.carousel.selectedTarget);
		Assert.Equal("Staxx", nameLabel);
	}

	[Fact]
	public void ClicksWrapAroundTheCarousel()
	{
		scene.carousel.leftClick();
		scene.carousel.leftClick();
		// From 1, two left clicks go 0 and then wrap to 6; a right click wraps back to 0.
		Assert.Equal(6, scene.carousel.selectedTarget);
		scene.carousel.rightClick();
		Assert.Equal(0, scene.carousel.selectedTarget);
		Assert.Equal("Wizard", nameLabel);
	}

	[Fact]
	public void ThePriceLabelShowsPlayTheStorePriceOrTheCoinCost()
	{
		scene.carousel.actualitzaGui(Character(1));
		Assert.Equal(InAppCore.getProductByID(13).price, priceLabel);
		scene.carousel.actualitzaGui(Character(3));
		// The coin cost is shown with a comma thousands separator.
		Assert.Equal("12,500", priceLabel);
		Character(3).purchased = true;
		scene.carousel.actualitzaGui(Character(3));
		Assert.Equal("PLAY", priceLabel);
	}

	[Fact]
	public void BuyingACharacterUnlocksItAndSavesIt()
	{
		scene.carousel.buyCharacter(CharactersData.Character.MODEL.RUBIUS);
		Assert.True(Character(4).purchased);
		// Preset 0 is left out of the count, so Rubius is the only other purchase.
		Assert.Equal(1, scene.characters.characters.Count(c => c.purchased && c.presetNum != 0));

		scene = Scene.Build();
		PlayerLoop.Frame();
		Assert.True(Character(4).purchased);
	}

	[Fact]
	public void EachBundleUnlocksItsThreeCharacters()
	{
		scene.carousel.buyCharacter(CharactersData.Character.MODEL.WIZARD);
		// After WIZARD, presets 0 to 3 are purchased; BUNDLE2 then unlocks the rest.
		Assert.Equal(new[] { 0, 1, 2, 3 }, scene.characters.characters.Where(c => c.purchased).Select(c => c.presetNum));
		scene.carousel.buyCharacter(CharactersData.Character.MODEL.BUNDLE2);
		Assert.All(scene.characters.characters, c => Assert.True(c.purchased));
	}
}
