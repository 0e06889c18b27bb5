/*
 * Central audio singleton. It keeps one persistent instance across scene loads and indexes the
 * inspector clips by name for effects. It also streams music loops and per-character voice lines
 * from Resources. Update picks the music loop every frame from the current screen and biome, and
 * unloads the previous loop asset when it switches. Voice methods look up clips in charClips, so
 * loadCharAudios must have run for the same GlobalData.currentCharacterPreset before any voice
 * plays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	/// <summary>
	/// Effect clips set in the inspector; Awake copies them into dClips keyed by each clip's asset
	/// name.
	/// </summary>
	public AudioClip[] aClips;

	/// <summary>
	/// Loop names under Resources/loops, read by fixed index in Update: 5 is the out-of-game loop,
	/// and 0 to 4 and 6 map to biomes, so a non-empty array needs at least seven entries.
	/// </summary>
	public string[] sMusic;

	/// <summary>
	/// Every effect lookup by name goes through this map; a later clip with the same name
	/// overwrites an earlier one.
	/// </summary>
	public Dictionary<string, AudioClip> dClips;

	public AudioSource musicSource;

	public AudioSource soundOneSource;

	public AudioSource soundLoopSource;

	public AudioSource coinsSource;

	public AudioSource pwShootSource;

	public AudioSource playerSource;

	public AudioSource runSource;

	/// <summary>
	/// Voice-line source; while it plays, Update ducks the music and the dragon, death and
	/// start-game voice methods refuse to start another line.
	/// </summary>
	public AudioSource youtubersSource;

	private float coinPitch = -1f;

	/// <summary>
	/// Voice clips for the current preset, keyed by file name; filled by loadCharAudios and emptied
	/// by unloadCharAudios.
	/// </summary>
	private Dictionary<string, AudioClip> charClips;

	/// <summary>
	/// Voice file names indexed by preset number; entry 3 is empty, loadCharAudios skips that
	/// preset, and no voice method has a branch for it.
	/// </summary>
	private List<string[]> charsAudios = new List<string[]>
	{
		new string[]
		{
			"s_entrar_bioma1",
			"s_init_game1",
			"s_init_game2",
			"s_matar_dragon1",
			"s_matar_dragon2",
			"s_muerte1"
		},
		new string[]
		{
			"v_caer_agua1",
			"v_caer_fuego1",
			"v_entrar_bioma1",
			"v_entrar_bioma2",
			"v_entrar_bioma3",
			"v_entrar_bioma4",
			"v_init_game1",
			"v_init_game2",
			"v_init_game3",
			"v_init_game4",
			"v_matar_dragon1",
			"v_matar_dragon2"
		},
		new string[]
		{
			"w_entrar_bioma1",
			"w_entrar_bioma2",
			"w_entrar_bioma3",
			"w_entrar_bioma4",
			"w_init_game1",
			"w_init_game2",
			"w_matar_dragon1",
			"w_matar_dragon2",
			"w_matar_dragon3",
			"w_matar_dragon4",
			"w_matar_dragon5",
			"w_matar_dragon6",
			"w_muerte1",
			"w_muerte2",
			"w_muerte3",
			"w_muerte4",
			"w_muerte5"
		},
		new string[0],
		new string[]
		{
			"r_biomas_candy",
			"r_biomas_hielo",
			"r_biomas_nether",
			"r_biomas_pradera",
			"r_biomas_volcan",
			"r_caer a la lava",
			"r_caer al agua",
			"r_dragon kill",
			"r_inicio partida",
			"r_muerte"
		},
		new string[]
		{
			"a_biomas_candy",
			"a_biomas_lava",
			"a_biomas_nether",
			"a_biomas_nieve",
			"a_biomas_pradera",
			"a_caer a la lava",
			"a_caer al agua",
			"a_dragon kill",
			"a_inicio partida",
			"a_muerte"
		},
		new string[]
		{
			"hostsix dragon",
			"hostsix lava",
			"hostsix muerto",
			"hostsix saludo",
			"m_biomas_candy",
			"m_biomas_lava",
			"m_biomas_nether",
			"m_biomas_nieve",
			"m_biomas_pradera"
		}
	};

	private static AudioManager _instance;

	/// <summary>
	/// The loop tracked for in-game music; Update compares its name with the wanted loop to detect
	/// a biome change.
	/// </summary>
	private AudioClip currentMusicClip;

	/// <summary>
	/// Time of the last coin; Update restarts the coin scale at note 0 once 0.5 seconds pass
	/// without another coin.
	/// </summary>
	private float timePlayCoin;

	private int current_note;

	private float note;

	private float transpose = 5f;

	/// <summary>
	/// Lazy accessor for callers that run before Awake registers an instance; it finds the scene's
	/// AudioManager and keeps it alive across scene loads.
	/// </summary>
	public static AudioManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = UnityEngine.Object.FindObjectOfType(typeof(AudioManager)) as AudioManager;
				UnityEngine.Object.DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	/// <summary>
	/// The first instance claims the singleton and a later duplicate is destroyed, but Destroy
	/// takes effect only at the end of the frame, so the rest of Awake still runs on the duplicate.
	/// </summary>
	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			UnityEngine.Object.DontDestroyOnLoad(this);
		}
		else if (this != _instance)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		charClips = new Dictionary<string, AudioClip>();
		dClips = new Dictionary<string, AudioClip>();
		AudioClip[] array = aClips;
		foreach (AudioClip audioClip in array)
		{
			dClips[audioClip.name] = audioClip;
		}
		Init();
	}

	/// <summary>
	/// Loads the clip at folder/clip inside a Resources folder; a missing path gives null.
	/// </summary>
	private AudioClip loadResourceClip(string folder, string clip)
	{
		return (AudioClip)Resources.Load(folder + "/" + clip);
	}

	/// <summary>
	/// Unloads each cached voice asset before clearing the map, so old clips do not stay in memory
	/// after a character change.
	/// </summary>
	public void unloadCharAudios()
	{
		foreach (string key in charClips.Keys)
		{
			AudioClip asset = charClips[key];
			Resources.UnloadAsset(asset);
		}
		charClips.Clear();
	}

	/// <summary>
	/// GlobalData.currentCharacterPreset must index charsAudios, so 0 to 6. Example: preset 4 loads
	/// the ten clips of the fifth list from Resources/charaudios.
	/// </summary>
	public void loadCharAudios()
	{
		unloadCharAudios();
		if (GlobalData.currentCharacterPreset != 3)
		{
			string[] array = charsAudios[GlobalData.currentCharacterPreset];
			foreach (string text in array)
			{
				charClips[text] = loadResourceClip("charaudios", text);
			}
		}
	}

	private void Update()
	{
		if (Time.time >= timePlayCoin + 0.5f)
		{
			current_note = 0;
		}
		if (sMusic.Length <= 0)
		{
			return;
		}
		// Outside gameplay, any in-game loop is unloaded and the loop at index 5 is assigned and
		// played quietly at 0.2 volume.
		if (GlobalData.pantallaActual != UI.STATE.GAME)
		{
			if (currentMusicClip != null)
			{
				Resources.UnloadAsset(currentMusicClip);
				currentMusicClip = null;
			}
			musicSource.clip = loadResourceClip("loops", sMusic[5]);
			musicSource.volume = 0.2f;
			if (!musicSource.isPlaying)
			{
				musicSource.Play();
			}
		}
		else if (GlobalData.pantallaActual == UI.STATE.GAME && Application.loadedLevel == 2 && Game.Instance != null && Game.Instance.ambientController != null)
		{
			// Music follows biomes only in scene index 2 with a live Game and ambient controller;
			// a biome missing from the switch leaves text null.
			string text = null;
			switch (Game.Instance.ambientController.currentType)
			{
			case Biomes.biomeType.PRADERA:
				text = sMusic[3];
				break;
			case Biomes.biomeType.SETAS:
				text = sMusic[2];
				break;
			case Biomes.biomeType.NIEVE:
				text = sMusic[4];
				break;
			case Biomes.biomeType.LAVA:
				text = sMusic[1];
				break;
			case Biomes.biomeType.CANDY:
				text = sMusic[6];
				break;
			case Biomes.biomeType.FINAL:
				text = sMusic[0];
				break;
			}
			// A switch happens when no loop is loaded yet or the wanted name differs; a null name
			// never triggers a switch once a loop exists.
			if (currentMusicClip == null || (text != currentMusicClip.name && text != null))
			{
				// Keeps the playback offset, so 12.3 seconds into the old loop becomes 12.3
				// seconds into the new one.
				float time = musicSource.time;
				musicSource.clip = loadResourceClip("loops", text);
				musicSource.time = time;
				musicSource.Play();
				// The old asset is unloaded only after the source holds the new clip.
				if (currentMusicClip != null)
				{
					Resources.UnloadAsset(currentMusicClip);
					currentMusicClip = null;
				}
				currentMusicClip = musicSource.clip;
			}
			if (text == currentMusicClip.name && !musicSource.isPlaying)
			{
				musicSource.Play();
			}
			// Music drops to 0.05 while the final score panel shows or a voice line plays, and
			// returns to 0.6 otherwise.
			if (GlobalData.ui.uiGame.finalScore.gameObject.activeSelf || youtubersSource.isPlaying)
			{
				musicSource.volume = 0.05f;
			}
			else
			{
				musicSource.volume = 0.6f;
			}
		}
	}

	/// <summary>
	/// Queues a biome-entry line half a second late. Presets 1 and 2 pick variant 1 to 4, since
	/// integer Random.Range excludes the upper bound. Presets 4 to 6 choose by the current biome,
	/// and a biome outside their switch, such as PRADERA, leaves the key empty, so nothing plays.
	/// </summary>
	public void PlayBiomeVoice(Biomes.biomeType b)
	{
		Debug.Log("PlayBiomeVoice " + GlobalData.currentCharacterPreset + " " + Game.Instance.ambientController.currentType);
		if (GlobalData.currentCharacterPreset == 0)
		{
			youtubersSource.clip = charClips["s_entrar_bioma1"];
			youtubersSource.volume = 1f;
			youtubersSource.PlayDelayed(0.5f);
		}
		else if (GlobalData.currentCharacterPreset == 1)
		{
			youtubersSource.clip = charClips["v_entrar_bioma" + UnityEngine.Random.Range(1, 5)];
			youtubersSource.volume = 1f;
			youtubersSource.PlayDelayed(0.5f);
		}
		else if (GlobalData.currentCharacterPreset == 2)
		{
			youtubersSource.clip = charClips["w_entrar_bioma" + UnityEngine.Random.Range(1, 5)];
			youtubersSource.volume = 1f;
			youtubersSource.PlayDelayed(0.5f);
		}
		else if (GlobalData.currentCharacterPreset == 4)
		{
			string text = string.Empty;
			switch (Game.Instance.ambientController.currentType)
			{
			case Biomes.biomeType.SETAS:
				text = "r_biomas_pradera";
				break;
			case Biomes.biomeType.NIEVE:
				text = "r_biomas_hielo";
				break;
			case Biomes.biomeType.LAVA:
				text = "r_biomas_volcan";
				break;
			case Biomes.biomeType.CANDY:
				text = "r_biomas_candy";
				break;
			case Biomes.biomeType.FINAL:
				text = "r_biomas_nether";
				break;
			}
			if (text != string.Empty)
			{
				youtubersSource.clip = charClips[text];
				youtubersSource.volume = 1f;
				youtubersSource.PlayDelayed(0.5f);
			}
		}
		else if (GlobalData.currentCharacterPreset == 5)
		{
			string text2 = string.Empty;
			switch (Game.Instance.ambientController.currentType)
			{
			case Biomes.biomeType.SETAS:
				text2 = "a_biomas_pradera";
				break;
			case Biomes.biomeType.NIEVE:
				text2 = "a_biomas_nieve";
				break;
			case Biomes.biomeType.LAVA:
				text2 = "a_biomas_lava";
				break;
			case Biomes.biomeType.CANDY:
				text2 = "a_biomas_candy";
				break;
			case Biomes.biomeType.FINAL:
				text2 = "a_biomas_nether";
				break;
			}
			if (text2 != string.Empty)
			{
				youtubersSource.clip = charClips[text2];
				youtubersSource.volume = 1f;
				youtubersSource.PlayDelayed(0.5f);
			}
		}
		else if (GlobalData.currentCharacterPreset == 6)
		{
			string text3 = string.Empty;
			switch (Game.Instance.ambientController.currentType)
			{
			case Biomes.biomeType.SETAS:
				text3 = "m_biomas_pradera";
				break;
			case Biomes.biomeType.NIEVE:
				text3 = "m_biomas_nieve";
				break;
			case Biomes.biomeType.LAVA:
				text3 = "m_biomas_lava";
				break;
			case Biomes.biomeType.CANDY:
				text3 = "m_biomas_candy";
				break;
			case Biomes.biomeType.FINAL:
				text3 = "m_biomas_nether";
				break;
			}
			if (text3 != string.Empty)
			{
				youtubersSource.clip = charClips[text3];
				youtubersSource.volume = 1f;
				youtubersSource.PlayDelayed(0.5f);
			}
		}
	}

	/// <summary>
	/// Plays a dragon-kill line after one second unless voices are muted, paused or busy; Range(1,
	/// 3) gives variant 1 or 2, and preset 2's Range(1, 7) gives 1 to 6.
	/// </summary>
	public void PlayVoiceDragonDead()
	{
		if (youtubersSource.mute || AudioListener.pause || youtubersSource.isPlaying)
		{
			return;
		}
		if (GlobalData.currentCharacterPreset == 0)
		{
			youtubersSource.clip = charClips["s_matar_dragon" + UnityEngine.Random.Range(1, 3)];
			youtubersSource.volume = 1f;
			youtubersSource.PlayDelayed(1f);
		}
		else if (GlobalData.currentCharacterPreset == 1)
		{
			youtubersSource.clip = charClips["v_matar_dragon" + UnityEngine.Random.Range(1, 3)];
			youtubersSource.volume = 1f;
			youtubersSource.PlayDelayed(1f);
		}
		else if (GlobalData.currentCharacterPreset == 2)
		{
			youtubersSource.clip = charClips["w_matar_dragon" + UnityEngine.Random.Range(1, 7)];
			youtubersSource.volume = 1f;
			youtubersSource.PlayDelayed(1f);
		}
		else if (GlobalData.currentCharacterPreset == 4)
		{
			youtubersSource.clip = charClips["r_dragon kill"];
			youtubersSource.volume = 1f;
			youtubersSource.PlayDelayed(1f);
		}
		else if (GlobalData.currentCharacterPreset == 5)
		{
			youtubersSource.clip = charClips["a_dragon kill"];
			youtubersSource.volume = 1f;
			youtubersSource.PlayDelayed(1f);
		}
		else if (GlobalData.currentCharacterPreset == 6)
		{
			youtubersSource.clip = charClips["hostsix dragon"];
			youtubersSource.volume = 1f;
			youtubersSource.PlayDelayed(1f);
		}
	}

	/// <summary>
	/// Chooses the line by how the player died. For presets 1, 4, 5 and 6, a lava-pool or burn
	/// death in the LAVA biome picks the lava clip. Preset 1 otherwise uses its water clip. Presets
	/// 4 and 5 pick water in the water pool. Presets 4 to 6 otherwise keep their generic death
	/// clip.
	/// </summary>
	public void PlayVoiceDeath()
	{
		if (youtubersSource.mute || AudioListener.pause || youtubersSource.isPlaying)
		{
			return;
		}
		if (GlobalData.currentCharacterPreset == 0)
		{
			youtubersSource.clip = charClips["s_muerte1"];
			youtubersSource.volume = 1f;
			youtubersSource.Play();
		}
		else if (GlobalData.currentCharacterPreset == 1)
		{
			if (Game.Instance != null && ((Game.Instance.playerController.currentStateEnum == EPlayerState.PS_LAVAPOOL || Game.Instance.playerController.currentStateEnum == EPlayerState.PS_BURN_DEATH) && Game.Instance.ambientController.currentType == Biomes.biomeType.LAVA))
			{
				youtubersSource.clip = charClips["v_caer_fuego1"];
			}
			else
			{
				youtubersSource.clip = charClips["v_caer_agua1"];
			}
			youtubersSource.volume = 1f;
			if (youtubersSource.clip != null)
			{
				youtubersSource.Play();
			}
		}
		else if (GlobalData.currentCharacterPreset == 2)
		{
			youtubersSource.clip = charClips["w_muerte" + UnityEngine.Random.Range(1, 6)];
			youtubersSource.volume = 1f;
			youtubersSource.Play();
		}
		else if (GlobalData.currentCharacterPreset == 4)
		{
			youtubersSource.clip = charClips["r_muerte"];
			if (Game.Instance != null && ((Game.Instance.playerController.currentStateEnum == EPlayerState.PS_LAVAPOOL || Game.Instance.playerController.currentStateEnum == EPlayerState.PS_BURN_DEATH) && Game.Instance.ambientController.currentType == Biomes.biomeType.LAVA))
			{
				youtubersSource.clip = charClips["r_caer a la lava"];
			}
			else if (Game.Instance != null && Game.Instance.playerController.currentStateEnum == EPlayerState.PS_WATERPOOL)
			{
				youtubersSource.clip = charClips["r_caer al agua"];
			}
			youtubersSource.volume = 1f;
			youtubersSource.Play();
		}
		else if (GlobalData.currentCharacterPreset == 5)
		{
			youtubersSource.clip = charClips["a_muerte"];
			if (Game.Instance != null && ((Game.Instance.playerController.currentStateEnum == EPlayerState.PS_LAVAPOOL || Game.Instance.playerController.currentStateEnum == EPlayerState.PS_BURN_DEATH) && Game.Instance.ambientController.currentType == Biomes.biomeType.LAVA))
			{
				youtubersSource.clip = charClips["a_caer a la lava"];
			}
			else if (Game.Instance != null && Game.Instance.playerController.currentStateEnum == EPlayerState.PS_WATERPOOL)
			{
				youtubersSource.clip = charClips["a_caer al agua"];
			}
			youtubersSource.volume = 1f;
			youtubersSource.Play();
		}
		else if (GlobalData.currentCharacterPreset == 6)
		{
			youtubersSource.clip = charClips["hostsix muerto"];
			if (Game.Instance != null && ((Game.Instance.playerController.currentStateEnum == EPlayerState.PS_LAVAPOOL || Game.Instance.playerController.currentStateEnum == EPlayerState.PS_BURN_DEATH) && Game.Instance.ambientController.currentType == Biomes.biomeType.LAVA))
			{
				youtubersSource.clip = charClips["hostsix lava"];
			}
			youtubersSource.volume = 1f;
			youtubersSource.Play();
		}
	}

	/// <summary>
	/// Presets 0 and 2 pick greeting 1 or 2, and preset 1 picks 1 to 4.
	/// </summary>
	public void PlayVoiceInitGame()
	{
		if (youtubersSource.mute || AudioListener.pause || youtubersSource.isPlaying)
		{
			return;
		}
		if (GlobalData.currentCharacterPreset == 0)
		{
			youtubersSource.clip = charClips["s_init_game" + UnityEngine.Random.Range(1, 3)];
			youtubersSource.volume = 1f;
			youtubersSource.Play();
		}
		else if (GlobalData.currentCharacterPreset == 1)
		{
			youtubersSource.clip = charClips["v_init_game" + UnityEngine.Random.Range(1, 5)];
			youtubersSource.volume = 1f;
			youtubersSource.Play();
		}
		else if (GlobalData.currentCharacterPreset == 2)
		{
			youtubersSource.clip = charClips["w_init_game" + UnityEngine.Random.Range(1, 3)];
			youtubersSource.volume = 1f;
			youtubersSource.Play();
		}
		else if (GlobalData.currentCharacterPreset == 4)
		{
			youtubersSource.clip = charClips["r_inicio partida"];
			youtubersSource.volume = 1f;
			youtubersSource.Play();
		}
		else if (GlobalData.currentCharacterPreset == 5)
		{
			youtubersSource.clip = charClips["a_inicio partida"];
			youtubersSource.volume = 1f;
			youtubersSource.Play();
		}
		else if (GlobalData.currentCharacterPreset == 6)
		{
			youtubersSource.clip = charClips["hostsix saludo"];
			youtubersSource.volume = 1f;
			youtubersSource.Play();
		}
	}

	/// <summary>
	/// Pauses the listener and flags every source, and several playback methods test these flags
	/// before playing.
	/// </summary>
	public void SetMute(bool value)
	{
		AudioListener.pause = value;
		musicSource.mute = value;
		soundOneSource.mute = value;
		soundLoopSource.mute = value;
		coinsSource.mute = value;
		pwShootSource.mute = value;
		playerSource.mute = value;
		runSource.mute = value;
		youtubersSource.mute = value;
	}

	public void Init()
	{
		soundOneSource.Stop();
		soundLoopSource.Stop();
		pwShootSource.Stop();
		coinsSource.Stop();
		soundLoopSource.Stop();
		playerSource.Stop();
		runSource.Stop();
		youtubersSource.Stop();
	}

	/// <summary>
	/// Stops whatever soundOneSource is playing first, so at most one such sound is heard; unknown
	/// names are ignored.
	/// </summary>
	public void PlayOnceSingle(string _name, float volume = 1f)
	{
		if (!soundOneSource.mute && !AudioListener.pause && dClips.ContainsKey(_name))
		{
			if (soundOneSource.isPlaying)
			{
				soundOneSource.Stop();
			}
			soundOneSource.clip = dClips[_name];
			soundOneSource.volume = volume;
			soundOneSource.Play();
		}
	}

	/// <summary>
	/// PlayOneShot layers the clip over sounds already on soundOneSource instead of cutting them
	/// off.
	/// </summary>
	public void PlayOnce(string _name, float volume = 1f)
	{
		if (!soundOneSource.mute && !AudioListener.pause && dClips.ContainsKey(_name))
		{
			soundOneSource.PlayOneShot(dClips[_name], volume);
		}
	}

	/// <summary>
	/// Checks only that the name exists; playWithDelay plays it on soundOneSource once the delay
	/// ends.
	/// </summary>
	public void PlayOnceDelayed(string _name, float delay, float volume = 1f)
	{
		if (dClips.ContainsKey(_name))
		{
			StartCoroutine(playWithDelay(_name, delay, volume));
		}
	}

	/// <summary>
	/// Mute and pause are tested when scheduling; the coroutine plays on the given source after the
	/// delay.
	/// </summary>
	public void PlayOnceDelayed(AudioSource source, string _name, float delay, float volume = 1f)
	{
		if (!source.mute && !AudioListener.pause && dClips.ContainsKey(_name))
		{
			StartCoroutine(cPlaySourceWithDelay(source, _name, delay, volume));
		}
	}

	/// <summary>
	/// Overlaps earlier sounds on playerSource and checks only that source's mute flag.
	/// </summary>
	public void PlaySoundPlayer(string _name, float volume = 1f)
	{
		if (dClips.ContainsKey(_name) && !playerSource.mute)
		{
			playerSource.PlayOneShot(dClips[_name], volume);
		}
	}

	private IEnumerator playWithDelay(string _name, float _Delay = 0f, float volume = 1f)
	{
		yield return new WaitForSeconds(_Delay);
		soundOneSource.PlayOneShot(dClips[_name], volume);
	}

	private IEnumerator cPlaySourceWithDelay(AudioSource source, string _name, float _Delay = 0f, float volume = 1f)
	{
		yield return new WaitForSeconds(_Delay);
		source.PlayOneShot(dClips[_name], volume);
	}

	/// <summary>
	/// Pitch is 2^((note + transpose) / 12), with transpose 5: the first coin gets 2^(5/12) ≈ 1.33,
	/// and a note clamped at 12 gets 2^(17/12) ≈ 2.67. Normal coins always use note 0. The clip
	/// named Recoger_moneda must be in aClips, because this lookup has no guard.
	/// </summary>
	public void PlayCoin(bool normal)
	{
		if (!coinsSource.mute)
		{
			timePlayCoin = Time.time;
			note = current_note;
			note = Mathf.Clamp(note, 0f, 12f);
			if (normal)
			{
				note = 0f;
			}
			coinPitch = Mathf.Pow(2f, (note + transpose) / 12f);
			coinsSource.pitch = coinPitch;
			coinsSource.PlayOneShot(dClips["Recoger_moneda"]);
			current_note++;
		}
	}

	public void PlayDrinkLoop()
	{
	}

	public void StopDrinkLoop()
	{
	}

	public void PlayPenaltyLoop()
	{
	}

	public void StopPenaltyLoop()
	{
	}

	public void PauseRun()
	{
		soundLoopSource.Pause();
	}

	public void PlayRun()
	{
		soundLoopSource.Play();
	}

	public bool isRunPlaying()
	{
		return soundLoopSource.isPlaying;
	}

	public void PlayPowerShoot()
	{
		pwShootSource.Play();
	}

	public void StopPowerShoot()
	{
		pwShootSource.Stop();
	}
}
