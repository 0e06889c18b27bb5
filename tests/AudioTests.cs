/*
 * Checks the example's AudioManager through its sources. The tests cover music picked by screen,
 * level and biome; music ducking; voice lines per character preset and the rules for skipping
 * them; effects on named sources; pausing the run loop; mute; and coin pitch. Tests change static
 * game state and then run PlayerLoop frames so the behaviours' Update can react. Fresh.Heard reads
 * what the audio stub writes to the console, and Fresh.Wait turns seconds into frames of 1/30 s.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AudioTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts from cleared prefs and
	/// statics with one frame already run, which is why the menu loop is playing at the first
	/// assert.
	/// </summary>
	readonly Scene scene = Fresh.Scene();

	AudioManager audio
	{
		get { return scene.audio; }
	}

	[Fact]
	public void MusicFollowsTheScreenAndTheBiome()
	{
		Assert.Equal("loop_menu", audio.musicSource.clip.name);
		Assert.True(audio.musicSource.isPlaying);

		GlobalData.pantallaActual = UI.STATE.GAME;
		PlayerLoop.Frame();
		// The GAME screen alone keeps the menu loop; the lava track below appears only once
		// loadedLevel is also 2.
		Assert.Equal("loop_menu", audio.musicSource.clip.name);

		Application.loadedLevel = 2;
		scene.game.ambientController.currentType = Biomes.biomeType.LAVA;
		PlayerLoop.Frame();
		Assert.Equal("loop_lava", audio.musicSource.clip.name);
		Assert.Equal(0.6f, audio.musicSource.volume);

		// The position is kept so the biome change can be shown to continue the track rather than
		// restart it: one frame adds 1/30 s, inside the 0.1 s range.
		float time = audio.musicSource.time;
		scene.game.ambientController.currentType = Biomes.biomeType.CANDY;
		PlayerLoop.Frame();
		Assert.Equal("loop_candy", audio.musicSource.clip.name);
		Assert.InRange(audio.musicSource.time, time, time + 0.1f);
		Assert.True(audio.musicSource.isPlaying);

		GlobalData.pantallaActual = UI.STATE.HOME;
		PlayerLoop.Frame();
		Assert.Equal("loop_menu", audio.musicSource.clip.name);
	}

	[Fact]
	public void MusicDropsUnderTheFinalScoreOrASpokenLine()
	{
		GlobalData.pantallaActual = UI.STATE.GAME;
		Application.loadedLevel = 2;
		scene.ui.uiGame.finalScore.gameObject.SetActive(true);
		PlayerLoop.Frame();
		// With the final score shown, the music drops from 0.6 to 0.05.
		Assert.Equal(0.05f, audio.musicSource.volume);

		scene.ui.uiGame.finalScore.gameObject.SetActive(false);
		audio.loadCharAudios();
		audio.PlayVoiceInitGame();
		PlayerLoop.Frame();
		Assert.Equal(0.05f, audio.musicSource.volume);

		// About 1.1 s of frames pass, enough for the volume to come back to 0.6 after the spoken
		// line.
		Fresh.Wait(1.1f);
		Assert.Equal(0.6f, audio.musicSource.volume);
	}

	[Fact]
	public void EachVoiceMethodPlaysALineOfTheCurrentPreset()
	{
		// Indexed by preset: null means preset 3 plays no line at all, and preset 6 uses
		// "m_biomas" only for biome lines and "hostsix" for the rest (see the StartsWith check).
		string[] prefixes = { "s_", "v_", "w_", null, "r_", "a_", "m_biomas" };
		scene.game.ambientController.currentType = Biomes.biomeType.NIEVE;
		for (int preset = 0; preset < prefixes.Length; preset++)
		{
			GlobalData.currentCharacterPreset = preset;
			audio.loadCharAudios();
			var voices = new List<Action> { audio.PlayVoiceInitGame, audio.PlayVoiceDragonDead, audio.PlayVoiceDeath, () => audio.PlayBiomeVoice(Biomes.biomeType.NIEVE) };
			foreach (Action voice in voices)
			{
				// Stopped first because a line is skipped while another is playing.
				audio.youtubersSource.Stop();
				voice();
				if (prefixes[preset] == null)
				{
					Assert.False(audio.youtubersSource.isPlaying);
				}
				else
				{
					Assert.True(audio.youtubersSource.isPlaying);
					// The clip name is passed as the assert message, so a failure shows which clip
					// played.
					Assert.True(audio.youtubersSource.clip.name.StartsWith(preset == 6 && voice != voices[3] ? "hostsix" : prefixes[preset]), audio.youtubersSource.clip.name);
				}
			}
		}
	}

	[Fact]
	public void ALineIsSkippedWhileAnotherPlaysOrWhenMutedOrPaused()
	{
		audio.loadCharAudios();
		audio.PlayVoiceInitGame();
		string first = audio.youtubersSource.clip.name;
		audio.PlayVoiceDeath();
		// A second line is dropped while the first still plays, so the clip stays the same.
		Assert.Equal(first, audio.youtubersSource.clip.name);

		audio.youtubersSource.Stop();
		audio.youtubersSource.mute = true;
		audio.PlayVoiceDeath();
		Assert.Equal(first, audio.youtubersSource.clip.name);

		audio.youtubersSource.mute = false;
		AudioListener.pause = true;
		audio.PlayVoiceDragonDead();
		Assert.Equal(first, audio.youtubersSource.clip.name);

		AudioListener.pause = false;
		audio.PlayVoiceDeath();
		// Fresh leaves preset 0, whose lines start with "s_"; only with the source stopped,
		// unmuted and the listener unpaused does the death line play.
		Assert.Equal("s_muerte1", audio.youtubersSource.clip.name);
	}

	[Fact]
	public void DeathLinesFollowThePlayerStateAndTheBiome()
	{
		// Sets preset, reloads its clips, sets player state and biome, clears the source and
		// returns the clip that death picks.
		string Death(int preset, EPlayerState state, Biomes.biomeType biome)
		{
			GlobalData.currentCharacterPreset = preset;
			audio.loadCharAudios();
			scene.game.playerController.currentStateEnum = state;
			scene.game.ambientController.currentType = biome;
			audio.youtubersSource.Stop();
			audio.PlayVoiceDeath();
			return audio.youtubersSource.clip.name;
		}

		Assert.Equal("v_caer_fuego1", Death(1, EPlayerState.PS_BURN_DEATH, Biomes.biomeType.LAVA));
		// For preset 1, a lava pool in the snow biome gives the water line, while preset 4 below
		// gets lava or water from the pool state even in the lava biome.
		Assert.Equal("v_caer_agua1", Death(1, EPlayerState.PS_LAVAPOOL, Biomes.biomeType.NIEVE));
		Assert.Equal("r_caer a la lava", Death(4, EPlayerState.PS_LAVAPOOL, Biomes.biomeType.LAVA));
		Assert.Equal("r_caer al agua", Death(4, EPlayerState.PS_WATERPOOL, Biomes.biomeType.LAVA));
		Assert.Equal("r_muerte", Death(4, EPlayerState.PS_RUN, Biomes.biomeType.LAVA));
		Assert.Equal("hostsix muerto", Death(6, EPlayerState.PS_LAVAPOOL, Biomes.biomeType.CANDY));
	}

	[Fact]
	public void UnloadCharAudiosEmptiesTheSet()
	{
		audio.loadCharAudios();
		audio.unloadCharAudios();
		// After unloading, a voice lookup finds no key and throws.
		Assert.Throws<KeyNotFoundException>(audio.PlayVoiceInitGame);
	}

	[Fact]
	public void EffectsPlayOnTheirSources()
	{
		string heard = Fresh.Heard(() =>
		{
			audio.PlayOnce("MENU_Cambio personaje", 0.5f);
			audio.PlaySoundPlayer("Recoger_moneda");
			audio.PlayOnceDelayed("v_eligeme1", 0.5f);
			audio.PlayOnceDelayed(audio.runSource, "w_eligeme1", 0.5f);
		});
		Assert.Contains("soundOne: MENU_Cambio personaje volume 0.5", heard);
		Assert.Contains("player: Recoger_moneda", heard);
		// Delayed plays are not heard until frames run; waiting 0.6 s passes their 0.5 s delay.
		Assert.DoesNotContain("eligeme", heard);

		heard = Fresh.Heard(() => Fresh.Wait(0.6f));
		Assert.Contains("soundOne: v_eligeme1", heard);
		Assert.Contains("run: w_eligeme1", heard);
	}

	[Fact]
	public void RunPausesWhereItStoppedAndPowerShootStops()
	{
		audio.PlayRun();
		Fresh.Wait(0.3f);
		audio.PauseRun();
		Assert.False(audio.isRunPlaying());
		float paused = audio.soundLoopSource.time;
		Fresh.Wait(0.3f);
		audio.PlayRun();
		Assert.True(audio.isRunPlaying());
		// The resumed loop starts where it paused, to four decimals, though 0.3 s went by.
		Assert.Equal(paused, audio.soundLoopSource.time, 4);

		audio.PlayPowerShoot();
		Assert.True(audio.pwShootSource.isPlaying);
		audio.StopPowerShoot();
		Assert.False(audio.pwShootSource.isPlaying);
	}

	[Fact]
	public void PlayOnceSingleReplacesIgnoresUnknownNamesAndMuteSilencesEverySource()
	{
		audio.PlayOnceSingle("Recoger_moneda");
		audio.PlayOnceSingle("MENU_Cambio personaje");
		Assert.Equal("MENU_Cambio personaje", audio.soundOneSource.clip.name);
		Assert.True(audio.soundOneSource.isPlaying);
		audio.PlayOnceSingle("no such clip");
		// An unknown name leaves the previous clip in place.
		Assert.Equal("MENU_Cambio personaje", audio.soundOneSource.clip.name);

		audio.SetMute(true);
		Assert.True(AudioListener.pause);
		Assert.All(new[] { audio.musicSource, audio.soundOneSource, audio.soundLoopSource, audio.coinsSource, audio.pwShootSource, audio.playerSource, audio.runSource, audio.youtubersSource }, s => Assert.True(s.mute));
		// An empty string means no source wrote anything while muted.
		Assert.Equal("", Fresh.Heard(() =>
		{
			audio.PlayOnceSingle("Recoger_moneda");
			audio.PlayOnce("Recoger_moneda");
			audio.PlaySoundPlayer("Recoger_moneda");
			audio.PlayCoin(false);
		}));
	}

	[Fact]
	public void CoinPitchClimbsASemitoneACoinAndRestartsAfterHalfASecond()
	{
		audio.PlayCoin(false);
		// Pitch is 2^(n/12): the first coin is n = 5, and each further coin within half a second
		// adds one semitone.
		Assert.Equal(MathF.Pow(2f, 5f / 12f), audio.coinsSource.pitch, 4);
		audio.PlayCoin(false);
		Assert.Equal(MathF.Pow(2f, 6f / 12f), audio.coinsSource.pitch, 4);
		Fresh.Wait(0.55f);
		audio.PlayCoin(false);
		Assert.Equal(MathF.Pow(2f, 5f / 12f), audio.coinsSource.pitch, 4);
	}

	[Fact]
	public void CoinPitchStopsAtTwelveStepsAndNormalKeepsTheBaseNote()
	{
		audio.PlayCoin(false);
		audio.PlayCoin(true);
		// The normal coin still plays the base note, but it counts a step: the next coin is at 7,
		// not 6.
		Assert.Equal(MathF.Pow(2f, 5f / 12f), audio.coinsSource.pitch, 4);
		audio.PlayCoin(false);
		Assert.Equal(MathF.Pow(2f, 7f / 12f), audio.coinsSource.pitch, 4);
		for (int i = 0; i < 15; i++)
		{
			audio.PlayCoin(false);
		}
		// From 7, fifteen more coins would reach 22, but the climb stops at 17, twelve steps above
		// the base 5.
		Assert.Equal(MathF.Pow(2f, 17f / 12f), audio.coinsSource.pitch, 4);
	}
}
