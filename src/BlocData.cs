using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One bloc of the track: its sub-blocs, linked from the root through their exits.
/// </summary>
public class BlocData
{
	public class GenericObject
	{
		public string name;

		public Vector3 position;

		public Quaternion rotation;

		/// <summary>
		/// For an exit, the position in listSubBlocs of the sub-bloc it leads to, or -1.
		/// </summary>
		public int to;
	}

	public class SubBlocData
	{
		public string name;

		public int id;

		public string blocName;

		public Vector3 position;

		public Quaternion rotation;

		public SubBlocData parent;

		public List<GenericObject> exits = new List<GenericObject>();

		public Dictionary<GenericObject, SubBlocData> childs = new Dictionary<GenericObject, SubBlocData>();

		public List<GenericObject> obstacles = new List<GenericObject>();
	}

	public class CoinsGeneratorData : GenericObject
	{
		public int iType;

		public int iNCoinsJump;

		public float fSeparationStraight;

		public float fYOffsetGeneral;

		public Vector3 centerPosition;
	}

	public class PowerUpData : GenericObject
	{
		public bool isRandom;
	}

	public class AnimalData : GenericObject
	{
		public Vector3 wayPoint;
	}

	public class TriggerTutorial : GenericObject
	{
		public InputManager.INPUT action;

		public bool endTutorial;

		public bool showDrink;

		public bool showText;

		public string textInfo;

		public float timeHideInfo;
	}

	public string name;

	public List<SubBlocData> listSubBlocs = new List<SubBlocData>();

	public SubBlocData rootSubBloc;
}
