/*
 * Creates the game's objects in code: Node makes each GameObject, and Add puts one component on a
 * fresh child node. The fields keep the main scripts so that a host can drive and read them. Build
 * starts from an emptied player loop, then builds the interface, the audio, the bloc data, the
 * characters and the game, in that order. Children that get no field, such as LabelCharSelected
 * and lblPrice, are reached later only by their node names through FindChild. Renaming a node
 * therefore breaks those lookups.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The objects that the game's scene holds, created and wired in code as the engine's inspector
/// would. The player loop wakes them on its next frame.
/// </summary>
public class Scene
{
	public UI ui;
	public AudioManager audio;
	public BlocsData blocs;
	public CharactersData characters;
	public UICharacterController carousel;
	public CharacterCustomizer customizer;
	public UISwipeController swipe;
	public UITutorialStoreUpgrade tutorial;
	public Game game;

	/// <summary>
	/// BuildAudio loads these in this order into aClips, so a clip's index here is its index there.
	/// </summary>
	static readonly string[] clips =
	{
		"sounds/Recoger_moneda", "sounds/MENU_Cambio personaje", "charaudios/s_init_game1", "charaudios/s_init_game2",
		"sounds/v_eligeme1", "sounds/w_eligeme1", "sounds/w_eligeme2", "sounds/w_eligeme3", "sounds/r_eligeme1",
		"sounds/r_eligeme2", "sounds/a_eligeme1", "sounds/a_eligeme2", "sounds/m_eligeme_1", "sounds/m_eligeme_2"
	};

	/// <summary>
	/// The GameObject constructor registers the node in the scene's list, so it lives until the
	/// scene is destroyed whether or not a reference is kept. A null parent puts it at the root.
	/// </summary>
	static Transform Node(string name, Transform parent)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		return gameObject.transform;
	}

	/// <summary>
	/// Each call makes a new child node, so the component shares its node only with the Transform.
	/// Components meant to share a node are added with gameObject.AddComponent instead, as in
	/// Build.
	/// </summary>
	static T Add<T>(string name, Transform parent) where T : Component, new()
	{
		return Node(name, parent).gameObject.AddComponent<T>();
	}

	/// <summary>
	/// Destroys the scene before it, then builds this one.
	/// </summary>
	public static Scene Build()
	{
		// Without this, objects of an earlier scene would stay in the list, and FindObjectOfType
		// or GameObject.Find could return them instead of this scene's.
		PlayerLoop.Reset();
		Scene scene = new Scene();
		scene.BuildUI();
		scene.BuildAudio();
		scene.blocs = Add<BlocsData>("BlocsData", null);
		// Must come after BuildUI: the carousel is parented under ui.transform, and ui is still
		// null before it.
		scene.BuildCharacters();
		scene.game = Add<Game>("Game", null);
		// Ambient and player are added to the Game node itself rather than through Add, so
		// GetComponent on that node finds all three scripts.
		scene.game.ambientController = scene.game.gameObject.AddComponent<AmbientController>();
		scene.game.playerController = scene.game.gameObject.AddComponent<PlayerController>();
		return scene;
	}

	void BuildUI()
	{
		ui = Add<UI>("UI", null);
		ui.uiHome = Add<UIHome>("Home", ui.transform);
		ui.uiHome.labelCoins = Add<UILabel>("labelCoins", ui.uiHome.transform);
		ui.uiGame = Add<UIGame>("GameUI", ui.transform);
		ui.uiGame.finalScore = Add<UILabel>("finalScore", ui.uiGame.transform);
		ui.uiGame.finalScore.gameObject.SetActive(false);
		ui.uiStore = Add<UIStore>("Store", ui.transform);
		// The store starts closed, and UIStore.visible reads this same activeSelf. While it is
		// closed, FindObjectOfType and GameObject.Find skip the store and every entry under it.
		ui.uiStore.gameObject.SetActive(false);
		Transform scroll = Node("ScrollPanelCoins", ui.uiStore.transform);
		// Both grids are named Grid, so they can be told apart only through their panel;
		// scroll.FindChild("Grid") gives the coin grid.
		Transform coins = Node("Grid", scroll);
		Transform money = Node("Grid", Node("ScrollPanelMoney", ui.uiStore.transform));
		// Every upgrade and the skip get HEADSTART, which ButtonBuyClicked reads for a
		// coins_upgrade entry as having no next level, so buying one does nothing while its item
		// stays HEADSTART. item_skip1 is not held back by that, as its cost comes from
		// GetSkipCost.
		List<UIStoreItem> items = new List<UIStoreItem>
		{
			Entry("coins_item_shirt", ItemCosts.ITEM.SHIRT, coins),
			Entry("coins_item_headstart", ItemCosts.ITEM.HEADSTART, coins),
			Entry("coins_item_plus5", ItemCosts.ITEM.PLUS5, coins),
			Entry("coins_upgrade_shot", ItemCosts.ITEM.HEADSTART, coins),
			Entry("coins_upgrade_jump", ItemCosts.ITEM.HEADSTART, coins),
			Entry("coins_upgrade_magnet", ItemCosts.ITEM.HEADSTART, coins),
			Entry("coins_upgrade_x2score", ItemCosts.ITEM.HEADSTART, coins),
			Entry("coins_upgrade_x2coin", ItemCosts.ITEM.HEADSTART, coins),
			Entry("item_skip1", ItemCosts.ITEM.HEADSTART, coins)
		};
		// All ten money entries share the name real_keys, which ButtonBuyClicked uses to hand the
		// item to InAppCore.purchase whatever the item is.
		ItemCosts.ITEM[] moneyItems =
		{
			ItemCosts.ITEM.TIER1_CUPS, ItemCosts.ITEM.TIER2_CUPS, ItemCosts.ITEM.TIER3_CUPS, ItemCosts.ITEM.TIER4_CUPS,
			ItemCosts.ITEM.TIER5_CUPS, ItemCosts.ITEM.TIER6_CUPS, ItemCosts.ITEM.COINS1, ItemCosts.ITEM.DOUBLE_COINS_1,
			ItemCosts.ITEM.MODEL_ALL, ItemCosts.ITEM.MODEL_ALL2
		};
		// Appended after the nine coin entries, so indices 9 to 18 are the money entries in
		// moneyItems order.
		items.AddRange(moneyItems.Select(item => Entry("real_keys", item, money)));
		for (int i = 0; i < items.Count; i++)
		{
			// Entries step 100 down across both grids as one list: entry 0 at y 0, entry 4 at y
			// -400, and the first money entry at y -900, although it sits in the other grid.
			items[i].transform.localPosition = new Vector3(0f, -100f * i, 0f);
		}
		// The array keeps the building order, which is the order in which UIStore fills the
		// entries and Program prints them.
		ui.uiStore.items = items.ToArray();

		tutorial = Add<UITutorialStoreUpgrade>("TutorialStoreUpgrade", ui.transform);
		tutorial.bg1 = Node("bg1", tutorial.transform).gameObject;
		tutorial.arrow = Node("arrow", tutorial.transform).gameObject;
		tutorial.bg1.SetActive(false);
		tutorial.arrow.SetActive(false);
		tutorial.m_TrScroll = scroll;
		// items[4] is coins_upgrade_jump, so reordering the coin entries above changes what the
		// tutorial points at.
		tutorial.m_TrJump = items[4].transform;
		tutorial.labelButton = items[4].labelButton;

		swipe = Add<UISwipeController>("SwipeTutorial", ui.transform);
		// The panel sits on the controller's own node, so GetComponent<UIPanel> there gives
		// myPanel.
		swipe.myPanel = swipe.gameObject.AddComponent<UIPanel>();
		swipe.colorTutorialSwipe = new Color(1f, 1f, 1f, 1f);
		swipe.colorPenaltySwipe = new Color(1f, 0f, 0f, 1f);
		// Each tween ends 150 units from the swipe node in its gesture's direction; out writes the
		// tween straight into the controller's field.
		swipe.spriteLeft = Arrow("left", new Vector3(-150f, 0f, 0f), out swipe.leftTween);
		swipe.spriteRight = Arrow("right", new Vector3(150f, 0f, 0f), out swipe.rightTween);
		swipe.spriteUp = Arrow("up", new Vector3(0f, 150f, 0f), out swipe.upTween);
		swipe.spriteDown = Arrow("down", new Vector3(0f, -150f, 0f), out swipe.downTween);
		swipe.labelTap = Add<UILabel>("tap", swipe.transform);
	}

	/// <summary>
	/// A store entry with its labels, button and progress bar.
	/// </summary>
	static UIStoreItem Entry(string name, ItemCosts.ITEM item, Transform grid)
	{
		UIStoreItem entry = Add<UIStoreItem>(name, grid);
		// This sprite sits on the entry's own node, so GetComponent<UISprite> on the entry gives
		// it and not spriteProgress, which is on a child.
		entry.gameObject.AddComponent<UISprite>();
		entry.name = name;
		entry.item = item;
		entry.labelName = Add<UILabel>("labelName", entry.transform);
		entry.labelCurrent = Add<UILabel>("labelCurrent", entry.transform);
		entry.labelButton = Add<UILabel>("labelButton", entry.transform);
		entry.button = Add<UIButton>("button", entry.transform);
		entry.spriteProgress = Add<UISprite>("progress", entry.transform);
		return entry;
	}

	/// <summary>
	/// Needs swipe set first, since the sprite goes under swipe.transform. from is left at its
	/// default, so a played tween runs from it to `to` in half a second.
	/// </summary>
	UISprite Arrow(string name, Vector3 to, out TweenPosition tween)
	{
		UISprite sprite = Add<UISprite>(name, swipe.transform);
		tween = sprite.gameObject.AddComponent<TweenPosition>();
		tween.to = to;
		tween.duration = 0.5f;
		sprite.gameObject.SetActive(false);
		return sprite;
	}

	void BuildAudio()
	{
		audio = Add<AudioManager>("AudioManager", null);
		// Each source is on its own child, so GetComponent<AudioSource> on the manager's node
		// finds none of them; the manager reaches them only through these fields.
		audio.musicSource = Add<AudioSource>("music", audio.transform);
		audio.soundOneSource = Add<AudioSource>("soundOne", audio.transform);
		audio.soundLoopSource = Add<AudioSource>("soundLoop", audio.transform);
		audio.coinsSource = Add<AudioSource>("coins", audio.transform);
		audio.pwShootSource = Add<AudioSource>("powerShoot", audio.transform);
		audio.playerSource = Add<AudioSource>("player", audio.transform);
		audio.runSource = Add<AudioSource>("run", audio.transform);
		audio.youtubersSource = Add<AudioSource>("voices", audio.transform);
		audio.soundLoopSource.clip = (AudioClip)Resources.Load("sounds/run");
		audio.pwShootSource.clip = (AudioClip)Resources.Load("sounds/power_shoot");
		// Each loaded path keeps its place in the array, so aClips stays index for index with
		// clips.
		audio.aClips = clips.Select(path => (AudioClip)Resources.Load(path)).ToArray();
		audio.sMusic = new[] { "loop_final", "loop_lava", "loop_setas", "loop_pradera", "loop_nieve", "loop_menu", "loop_candy" };
	}

	/// <summary>
	/// Seven characters, presets 0 to 6 with the models in MODEL order; only the starter, preset 0,
	/// is purchased. The carousel holds their models in the order of GetPositionWithPreset, around
	/// Camera3D.
	/// </summary>
	void BuildCharacters()
	{
		// Index i is preset i and MODEL value i, and keys[i] is both its name and its locale key.
		// Reordering this array reassigns them all.
		string[] keys = { "char_staxx", "char_vegetta", "char_willyrex", "char_wizard", "char_rubius", "char_alexby", "char_mangelrogel" };
		characters = Add<CharactersData>("CharactersData", null);
		characters.characters = Enumerable.Range(0, keys.Length).Select(i => new CharactersData.Character
		{
			name = keys[i],
			localeKey = keys[i],
			presetNum = i,
			model = (CharactersData.Character.MODEL)i,
			cost = new CharactersData.Character.COST { cost = 5000 + 2500 * i },
			purchased = i == 0
		}).ToArray();

		carousel = Add<UICharacterController>("CharacterSelect", ui.transform);
		characters.charController = carousel;
		// This label and the button's children get no fields; Program.Show reaches
		// LabelCharSelected and lblPrice by name with FindChild.
		Add<UILabel>("LabelCharSelected", carousel.transform);
		carousel.buttonBuy = Node("buttonBuy", carousel.transform).gameObject;
		Add<UILabel>("lblPrice", carousel.buttonBuy.transform);
		Add<UISprite>("coinSprite", carousel.buttonBuy.transform);
		Add<UISprite>("startSprite", carousel.buttonBuy.transform);
		Node("Camera3D", null);
		Transform stage = Node("Stage", null);
		// Presets are sorted by GetPositionWithPreset, and Select's second argument is then the
		// place in that order. The list index and the angle therefore follow the carousel
		// position, not the preset.
		carousel.characters = Enumerable.Range(0, keys.Length).OrderBy(characters.GetPositionWithPreset).Select((preset, position) =>
		{
			Transform model = Node("model " + (CharactersData.Character.MODEL)preset, stage);
			// The seven models sit 2π/7 apart on a circle of radius 5 around Stage. Position 0 is
			// at (0, 0, 5) and position 1 at about (3.91, 0, 3.12).
			float angle = position * 2f * System.MathF.PI / keys.Length;
			model.localPosition = new Vector3(5f * System.MathF.Sin(angle), 0f, 5f * System.MathF.Cos(angle));
			return new UICharacterController.character { model = model.gameObject, tipus = (CharactersData.Character.MODEL)preset };
		}).ToList();

		customizer = Add<CharacterCustomizer>("Player", null);
		customizer.data = characters;
		customizer.animator = customizer.gameObject.AddComponent<Animator>();
		// One mesh per character, each under its own body node, so a mesh's index matches its
		// character's index in characters.characters; the avatars below follow the same order.
		customizer.skinnedMeshRenderers = characters.characters.Select(c => Add<SkinnedMeshRenderer>("mesh", Node("body " + c.model, customizer.transform))).ToArray();
		customizer.avatars = characters.characters.Select(c => new Avatar { name = c.model + " avatar" }).ToArray();
	}
}
