/*
 * Checks the BlocsData catalogue of blocs: loading in a coroutine one step per frame, the sub-bloc
 * tree it builds, reuse of a filled catalogue, a missing resource, and a save then load round trip
 * that keeps dot decimals under a comma culture. Describe flattens the catalogue into one line per
 * sub-bloc, so that two loads can be compared as strings.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BlocsTests
{
	readonly Scene scene = Fresh.Scene();

	[Fact]
	public void LoadWithCoroutineReportsProgressFrameByFrameAndBuildsTheTree()
	{
		scene.blocs.LoadWithCoroutine();
		List<float> progress = new List<float> { BlocsData.percentLoaded };
		while (!BlocsData.loaded && progress.Count < 10)
		{
			PlayerLoop.Frame();
			progress.Add(BlocsData.percentLoaded);
		}
		// One third per frame, from 0 before any frame to 1; the cap of 10 frames stops the loop
		// if loaded never turns true.
		Assert.Equal(new[] { 0f, 1f / 3f, 2f / 3f, 1f }, progress);

		BlocData fork = BlocsData.dBlocs["fork"];
		Assert.Equal("split", fork.rootSubBloc.name);
		Assert.Null(fork.rootSubBloc.parent);
		// Exit keys give the children in order, left then right.
		Assert.Equal(new[] { "left", "right" }, fork.rootSubBloc.exits.Select(e => fork.rootSubBloc.childs[e].name));
		Assert.All(fork.listSubBlocs.Skip(1), s => Assert.Same(fork.rootSubBloc, s.parent));
		Assert.All(fork.listSubBlocs, s => Assert.Equal("fork", s.blocName));
	}

	[Fact]
	public void AFilledCatalogueIsReused()
	{
		BlocsData.Load();
		Dictionary<string, BlocData> filled = BlocsData.dBlocs;
		scene.blocs.LoadWithCoroutine();
		// True with no frame run: a catalogue already filled by Load is kept as it is.
		Assert.True(BlocsData.loaded);
		Assert.Same(filled, BlocsData.dBlocs);
	}

	[Fact]
	public void AMissingResourceLeavesLoadedFalse()
	{
		string file = Application.dataPath + "/Resources/blocs.xml";
		// Resources.Load returns its cached asset until unloaded, so without this the moved file
		// would still be found.
		Resources.UnloadAsset(Resources.Load("blocs"));
		File.Move(file, file + ".away");
		try
		{
			scene.blocs.LoadWithCoroutine();
			Fresh.Wait(0.2f);
			Assert.False(BlocsData.loaded);
			Assert.Empty(BlocsData.dBlocs);
		}
		finally
		{
			// Puts the file back so later tests can load it.
			File.Move(file + ".away", file);
		}
	}

	[Fact]
	public void LoadSaveLoadKeepsEveryBlocSubBlocExitAndObstacle()
	{
		BlocsData.Load();
		string before = Describe(BlocsData.dBlocs);
		// These literals fix values from the fixture file, formatted with F2 as in Describe.
		Assert.Contains("CoinsGeneratorData 2 5 1.50 0.50 (0.00 1.00 40.00)", before);
		Assert.Contains("PowerUpData True", before);
		Assert.Contains("AnimalData (2.00 0.00 6.00)", before);
		Assert.Contains("TriggerTutorial SWIPE_LEFT False True True Swipe left 2.50", before);
		Assert.Contains("GenericObject rock", before);

		BlocsData.Save();
		BlocsData.Load();
		Assert.Equal(before, Describe(BlocsData.dBlocs));
	}

	[Fact]
	public void LoadAndSaveKeepDotDecimalsUnderACommaCulture()
	{
		BlocsData.Load();
		string before = Describe(BlocsData.dBlocs);
		string file = Application.dataPath + "/Resources/blocs.xml", xml = File.ReadAllText(file);
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		try
		{
			BlocsData.Load();
			BlocsData.Save();
			// Saving under the comma culture must still write dots.
			Assert.DoesNotContain(",", File.ReadAllText(file));
			BlocsData.Load();
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
			// Restores culture and the original XML text, which Save rewrote.
			File.WriteAllText(file, xml);
		}
		// Both Describe calls run under the original culture, so F2 formats the same way and the
		// strings can match.
		Assert.Equal(before, Describe(BlocsData.dBlocs));
	}

	static string V(Vector3 v)
	{
		return "(" + v.x.ToString("F2") + " " + v.y.ToString("F2") + " " + v.z.ToString("F2") + ")";
	}

	static string Describe(Dictionary<string, BlocData> blocs)
	{
		// Each line holds the bloc, the sub-bloc name and id, position, rotation angles, exit
		// targets and obstacles.
		IEnumerable<string> lines = blocs.Values.SelectMany(b => b.listSubBlocs.Select(s =>
			b.name + " " + s.name + " " + s.id + " " + V(s.position) + V(s.rotation.eulerAngles) + " exits " + string.Join(",", s.exits.Select(e => e.to))
			+ " obstacles " + string.Join(";", s.obstacles.Select(Describe))));
		return string.Join("\n", lines);
	}

	static string Describe(BlocData.GenericObject o)
	{
		string kind = o.GetType().Name + " " + o.name + " " + V(o.position) + V(o.rotation.eulerAngles) + " ";
		switch (o)
		{
		case BlocData.CoinsGeneratorData c:
			return kind + "CoinsGeneratorData " + c.iType + " " + c.iNCoinsJump + " " + c.fSeparationStraight.ToString("F2") + " " + c.fYOffsetGeneral.ToString("F2") + " " + V(c.centerPosition);
		case BlocData.PowerUpData p:
			return kind + "PowerUpData " + p.isRandom;
		case BlocData.AnimalData a:
			return kind + "AnimalData " + V(a.wayPoint);
		case BlocData.TriggerTutorial t:
			return kind + "TriggerTutorial " + t.action + " " + t.endTutorial + " " + t.showDrink + " " + t.showText + " " + t.textInfo + " " + t.timeHideInfo.ToString("F2");
		}
		// Obstacle types not matched above give only the shared fields.
		return kind;
	}
}
