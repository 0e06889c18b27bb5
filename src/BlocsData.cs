/*
 * Loads level "blocs" from an XML resource into a static dictionary keyed by bloc name, and writes
 * that dictionary back to the same XML file. Each bloc holds a list of sub-blocs; each sub-bloc
 * holds exits and obstacles read by the node helpers. After parsing, GenerateTree links sub-blocs
 * into a tree through their exits. Callers either start the coroutine through the scene singleton
 * and poll percentLoaded and loaded, or call the synchronous Load. Save serialises with the same
 * element and attribute names the readers expect, so the writers and readers must be changed
 * together.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using System.Xml;
using System.Xml.Linq;
using System.IO;

/// <summary>
/// Scene singleton that survives scene loads; the parsed data itself lives in static fields shared
/// by every caller.
/// </summary>
public class BlocsData : MonoBehaviour {

	/// <summary>
	/// Progress of the coroutine load, from 0 to 1; set to 1 together with loaded once every bloc
	/// has been parsed.
	/// </summary>
	public static float percentLoaded = 0.0f;
	/// <summary>
	/// Becomes true only when a load finishes; cLoad resets it to false while it runs, so pollers
	/// wait until the whole file is parsed.
	/// </summary>
	public static bool loaded = false;

	/// <summary>
	/// Set by Awake or lazily by the instance getter; the first instance wins.
	/// </summary>
	static BlocsData _instance = null;
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static BlocsData instance
	{
		get
		{
			// Lazy lookup covers callers that run before any Awake has registered an instance.
			if(_instance == null){
				_instance = (BlocsData)GameObject.FindObjectOfType(typeof(BlocsData));
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Bloc name to parsed bloc; null until a load runs, and replaced with a new dictionary at the
	/// start of each load.
	/// </summary>
	public static Dictionary<string, BlocData> dBlocs = null;
	
	void Awake()
	{
		// The first instance registers itself and is kept across scene loads; any later duplicate
		// destroys its own GameObject so only one stays.
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (this);
		} else {
			if (this != _instance) 
				Destroy (this.gameObject);
		}
	}
	/// <summary>
	/// Loads the with coroutine.
	/// </summary>
	public void LoadWithCoroutine(){
		// Data already parsed by an earlier load is reused: progress is reported as complete at
		// once and no coroutine starts.
		if (dBlocs != null && dBlocs.Keys.Count > 0) {
			percentLoaded = 1.0f;
			loaded = true;
			return;
		}
		// The coroutine runs on this component, so it stops if the component's GameObject is
		// destroyed.
		StartCoroutine (cLoad ());
	}
	/// <summary>
	/// Loading the specified blocs from xml with coroutine.
	/// </summary>
	static IEnumerator cLoad(){
		// Reset before parsing so pollers do not see a stale finished state while the dictionary
		// is rebuilt.
		percentLoaded = 0.0f;
		loaded = false;
		dBlocs = new Dictionary<string, BlocData> ();
		XmlDocument xmlDoc = new XmlDocument (); 
		// With no resolver, external resources referenced by the document are not fetched while
		// loading.
		xmlDoc.XmlResolver = null;
		// Read through Resources, so the file must be a text asset named blocs inside a Resources
		// folder; if it is missing the coroutine ends with loaded still false.
		TextAsset textAsset = (TextAsset) Resources.Load("blocs");
		if (textAsset == null) {
			Debug.Log("Blocs.xml not found!");
			yield break;
		}
		// Count of blocs parsed so far, used only for the progress ratio.
		int i = 0;
		xmlDoc.LoadXml (textAsset.text);
		// Absolute path: only Bloc elements directly under a root named Blocs are read.
		XmlNodeList nodeList = xmlDoc.DocumentElement.SelectNodes("/Blocs/Bloc");
		foreach(XmlNode node in nodeList){
			BlocData data = new BlocData ();
			data.name = node.Attributes["name"].Value;
			// SubBlocs is required, and every child node under it is parsed as a sub-bloc, so each
			// must be a SubBloc element.
			XmlNodeList nodeListSubBlocs = node.SelectSingleNode("SubBlocs").ChildNodes;
			foreach(XmlNode nodeSubBloc in nodeListSubBlocs){
				BlocData.SubBlocData subBlocData = GetSubBlocFromNode (nodeSubBloc);
				// Each sub-bloc records the name of the bloc that owns it.
				subBlocData.blocName = data.name;
				data.listSubBlocs.Add(subBlocData);
			}

			// The tree is built after all sub-blocs of the bloc are in the list, because exits
			// refer to later entries by position.
			GenerateTree (data);
			// Bloc names must be unique; a repeated name makes Add throw, which ends the coroutine
			// with loaded still false.
			dBlocs.Add(data.name, data);

			// Progress is computed before i is incremented, so with 4 blocs it reads 0, 0.25, 0.5
			// and 0.75 after each one, then 1 after the loop.
			percentLoaded = (float)i / (float)nodeList.Count;
			i++;
			// Yields once per bloc, spreading parsing over frames so the game can draw progress.
			yield return null;
		}
		
		percentLoaded = 1.0f;
		loaded = true;
		yield break;
	}
	/// <summary>
	/// Load the specified blocs from xml.
	/// </summary>
	public static void Load(){
		
		Debug.Log ("Loading xml...");
		
		// The dictionary is replaced before the file check, so a missing file leaves an empty
		// dictionary rather than the previous data.
		dBlocs = new Dictionary<string, BlocData> ();
		
		// Reads the file from disk under Application.dataPath rather than through Resources, so it
		// depends on that path existing as a real file.
		FileInfo file = new FileInfo (Application.dataPath + "/Resources/blocs.xml"); 
		
		if (!file.Exists)
			return;
		
		Debug.Log ("Reading xml");
		XmlDocument xmlDoc = new XmlDocument (); 
		xmlDoc.XmlResolver = null;
		// Only XmlException is caught and logged; blocs added before the error stay in the
		// dictionary, and other exceptions, such as a parse failure or a duplicate name, propagate
		// to the caller.
		try {
			xmlDoc.Load(Application.dataPath + "/Resources/blocs.xml");
			XmlNodeList nodeList = xmlDoc.DocumentElement.SelectNodes("/Blocs/Bloc");
			foreach(XmlNode node in nodeList){
				BlocData data = new BlocData ();
				data.name = node.Attributes["name"].Value;
				XmlNodeList nodeListSubBlocs = node.SelectSingleNode("SubBlocs").ChildNodes;
				foreach(XmlNode nodeSubBloc in nodeListSubBlocs){
					BlocData.SubBlocData subBlocData = GetSubBlocFromNode (nodeSubBloc);
					subBlocData.blocName = data.name;
					data.listSubBlocs.Add(subBlocData);
				}
				
				GenerateTree (data);
				dBlocs.Add(data.name, data);
			}
			
		}catch (XmlException xmlEx){
			Debug.Log (xmlEx.ToString ());
		}
	}
	/// <summary>
	/// Generates the tree.
	/// </summary>
	static void GenerateTree(BlocData data){
		// A bloc with no sub-blocs keeps rootSubBloc unset.
		if(data.listSubBlocs.Count == 0)
			return;
		
		// The first sub-bloc in file order is the root; it has no parent.
		data.rootSubBloc = data.listSubBlocs [0];
		AddChild (data.rootSubBloc, null, data);
	}
	/// <summary>
	/// Adds the child.
	/// </summary>
	/// <param name="bloc">Bloc.</param>
	/// <param name="_parent">_parent.</param>
	static void AddChild(BlocData.SubBlocData bloc, BlocData.SubBlocData _parent, BlocData data){
		// Parent is set on each visit, so the tree is rebuilt purely from exits; the parent
		// attribute in the file is not read.
		bloc.parent = _parent;
		
		foreach (BlocData.GenericObject exit in bloc.exits) {
			// An exit with to equal to -1 leads nowhere and adds no child.
			if(exit.to != -1){
				// The to value is used as a position in listSubBlocs, while CreateNodeSubBloc
				// writes the child's id, so ids must match list positions for a save and reload to
				// keep the same links; for example, to=2 links the third sub-bloc in the list.
				bloc.childs.Add(exit, data.listSubBlocs[exit.to]);
				// Depth-first recursion: each child's own exits are followed before the next exit
				// of this sub-bloc.
				AddChild(data.listSubBlocs[exit.to], bloc, data);
			}
		}
	}
	
	/// <summary>
	/// Save the specified blocs to xml.
	/// </summary>
	public static void Save(){
		
		// Nothing is written when no load has run; an empty dictionary still produces a file with
		// an empty Blocs element.
		if (dBlocs == null)
			return;

		Debug.Log ("Saving xml...");
		
		StreamWriter outStream;
		// Writes to the same path Load reads, under Application.dataPath/Resources.
		FileInfo info = new FileInfo(Application.dataPath + "/Resources/blocs.xml");
		
		// The file is recreated empty and its stream closed at once, so the XmlTextWriter below
		// opens a fresh file.
		if (info.Exists == false) {
			outStream = info.CreateText();
		}else{
			info.Delete();
			outStream = info.CreateText();
		}
		
		outStream.Close();

		try{
			// UTF-8 output, indented by four spaces per level.
			XmlTextWriter writer = new XmlTextWriter(Application.dataPath + "/Resources/blocs.xml", System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.Indentation = 4;
			
			writer.WriteStartDocument();

			
			writer.WriteStartElement("Blocs");
			// Blocs are written in the dictionary's enumeration order; WriteBloc skips any null
			// bloc or one with no sub-blocs.
			foreach (string blocName in dBlocs.Keys) {
				WriteBloc(writer, dBlocs[blocName]);
			}
			writer.WriteEndElement();

			writer.WriteEndDocument();
			writer.Close();

			Debug.Log("Save successfully!");
		}catch (XmlException xmlEx){
			Debug.Log (xmlEx.ToString ());
		}
	}

	/// <summary>
	/// Writes the generic object.
	/// </summary>
	/// <param name="tagName">Tag name.</param>
	/// <param name="obj">Object.</param>
	/// <param name="writer">Writer.</param>
	static void WriteGenericObject(string tagName, BlocData.GenericObject obj, XmlWriter writer){
		// Writes one obstacle element: name, then type-specific attributes, then Position and
		// Rotation children, matching what GetObjectFromNode reads.
		writer.WriteStartElement (tagName);
		writer.WriteAttributeString("name", obj.name);

		// Types are matched exactly with GetType, so a class derived from one of these writes only
		// the generic fields.
		if (obj.GetType () == typeof(BlocData.CoinsGeneratorData)) {
			BlocData.CoinsGeneratorData ref_data_gen = obj as BlocData.CoinsGeneratorData;
			writer.WriteAttributeString ("CoinsGentype", ref_data_gen.iType.ToString());
			writer.WriteAttributeString ("NumCoinsJump", ref_data_gen.iNCoinsJump.ToString());
			// Floats are written with four decimals in invariant culture, so 1.5 becomes 1.5000
			// regardless of system locale, matching the invariant parsing on load.
			writer.WriteAttributeString ("Separationstraight", ref_data_gen.fSeparationStraight.ToString("F4", CultureInfo.InvariantCulture));
			writer.WriteAttributeString ("Offsetygeneral", ref_data_gen.fYOffsetGeneral.ToString("F4", CultureInfo.InvariantCulture));
			writer.WriteAttributeString ("CenterX", ref_data_gen.centerPosition.x.ToString("F4", CultureInfo.InvariantCulture));
			writer.WriteAttributeString ("CenterY", ref_data_gen.centerPosition.y.ToString("F4", CultureInfo.InvariantCulture));
			writer.WriteAttributeString ("CenterZ", ref_data_gen.centerPosition.z.ToString("F4", CultureInfo.InvariantCulture));
		}

		// The presence of CoinsGentype, PowerIsRandom, AnimalWayPointX or ActionTutorial is what
		// the readers use to choose the object type, so these names must stay in step with them.
		if (obj.GetType () == typeof(BlocData.TriggerTutorial)) {
			BlocData.TriggerTutorial refTutotiralCtrl = obj as BlocData.TriggerTutorial;
			string strActionTutorial = string.Empty;
			// Maps the input enum to the strings the readers accept; any other value is written as
			// none, which reloads as NONE.
			if(refTutotiralCtrl.action == InputManager.INPUT.SWIPE_DOWN)
				strActionTutorial = "down";
			else if(refTutotiralCtrl.action == InputManager.INPUT.SWIPE_UP)
				strActionTutorial = "up";
			else if(refTutotiralCtrl.action == InputManager.INPUT.SWIPE_LEFT)
				strActionTutorial = "left";
			else if(refTutotiralCtrl.action == InputManager.INPUT.SWIPE_RIGHT)
				strActionTutorial = "right";
			else if(refTutotiralCtrl.action == InputManager.INPUT.TAP)
				strActionTutorial = "tap";
			else if(refTutotiralCtrl.action == InputManager.INPUT.TAP_SHIRT)
				strActionTutorial = "drink";
			else
				strActionTutorial = "none";

			writer.WriteAttributeString ("ActionTutorial", strActionTutorial);
			// Booleans are stored as 1 or 0; readers treat only 1 as true.
			writer.WriteAttributeString ("EndTutorial", refTutotiralCtrl.endTutorial ? "1" : "0");
			writer.WriteAttributeString ("ShowDrink", refTutotiralCtrl.showDrink ? "1" : "0");
			writer.WriteAttributeString ("ShowInfo", refTutotiralCtrl.showText ? "1" : "0");
			writer.WriteAttributeString ("InfoText", refTutotiralCtrl.textInfo);
			// Two decimals only, so 1.234 is stored as 1.23.
			writer.WriteAttributeString ("TimeHideInfo", refTutotiralCtrl.timeHideInfo.ToString("F2", CultureInfo.InvariantCulture));
		}

		if(obj.GetType() == typeof(BlocData.PowerUpData)){
			BlocData.PowerUpData ref_data_pow = (BlocData.PowerUpData)obj;
			writer.WriteAttributeString("PowerIsRandom", ref_data_pow.isRandom ? "1" : "0");
		}
		// Animal waypoints are also rounded to two decimals, unlike positions, which keep four.
		if (obj.GetType () == typeof(BlocData.AnimalData)) {
			BlocData.AnimalData refAnimalCtrl = obj as BlocData.AnimalData;
			writer.WriteAttributeString("AnimalWayPointX", refAnimalCtrl.wayPoint.x.ToString("F2", CultureInfo.InvariantCulture));
			writer.WriteAttributeString("AnimalWayPointY", refAnimalCtrl.wayPoint.y.ToString("F2", CultureInfo.InvariantCulture));
			writer.WriteAttributeString("AnimalWayPointZ", refAnimalCtrl.wayPoint.z.ToString("F2", CultureInfo.InvariantCulture));
		}
		// Position is stored as x, y and z child elements rather than attributes.
		writer.WriteStartElement ("Position");
		
		writer.WriteStartElement("x");
		writer.WriteString(obj.position.x.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteStartElement("y");
		writer.WriteString(obj.position.y.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteStartElement("z");
		writer.WriteString(obj.position.z.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteEndElement();
		
		// Rotation is stored as Euler angles and rebuilt with Quaternion.Euler on load;
		// eulerAngles gives values in 0 to 360, so a -90 degree turn is saved as 270.0000.
		writer.WriteStartElement ("Rotation");
		
		writer.WriteStartElement("x");
		writer.WriteString(obj.rotation.eulerAngles.x.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteStartElement("y");
		writer.WriteString(obj.rotation.eulerAngles.y.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteStartElement("z");
		writer.WriteString(obj.rotation.eulerAngles.z.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteEndElement();
		
		writer.WriteEndElement();
	}
	/// <summary>
	/// Write the specified bloc to xml.
	/// </summary>
	static void WriteBloc(XmlWriter writer, BlocData data){
		// Blocs with no sub-blocs are left out entirely, so they disappear from the file on the
		// next load.
		if (data == null ||data.listSubBlocs.Count == 0)
			return;
		
		writer.WriteStartElement ("Bloc");
		writer.WriteAttributeString ("name", data.name);
		
		writer.WriteStartElement ("SubBlocs");
		
		// Sub-blocs are written in list order, which keeps positions, and thus the exit targets
		// AddChild resolves, the same after reload.
		foreach (BlocData.SubBlocData sbData in data.listSubBlocs) {
			CreateNodeSubBloc(sbData,  writer);
		}
		
		writer.WriteEndElement ();
		
		writer.WriteEndElement ();
	}

	/// <summary>
	/// Creates the node sub bloc.
	/// </summary>
	static void CreateNodeSubBloc(BlocData.SubBlocData data, XmlWriter writer){
		// Writes one sub-bloc in the layout GetSubBlocFromNode and WPGetSubBlocFromNode read.
		writer.WriteStartElement ("SubBloc");
		writer.WriteAttributeString ("name", data.name);
		
		writer.WriteAttributeString ("id", data.id.ToString());
		// Root sub-blocs get -1; this attribute is informational, since loading rebuilds parents
		// from exits.
		writer.WriteAttributeString ("parent", data.parent == null ? "-1" : data.parent.id.ToString());
		
		writer.WriteStartElement ("Position");
		
		writer.WriteStartElement("x");
		writer.WriteString(data.position.x.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteStartElement("y");
		writer.WriteString(data.position.y.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteStartElement("z");
		writer.WriteString(data.position.z.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteEndElement();
		
		writer.WriteStartElement ("Rotation");
		
		writer.WriteStartElement("x");
		writer.WriteString(data.rotation.eulerAngles.x.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteStartElement("y");
		writer.WriteString(data.rotation.eulerAngles.y.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteStartElement("z");
		writer.WriteString(data.rotation.eulerAngles.z.ToString("F4", CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		
		writer.WriteEndElement();
		
		// Exits are written only as a to attribute; on load their name is empty, their position
		// zero and their rotation identity.
		writer.WriteStartElement("Exits");
		
		foreach (BlocData.GenericObject go in data.exits) {
			writer.WriteStartElement ("exit");
			// The target comes from the childs map built by AddChild; an exit with no child, or
			// one added after the tree was built, is written as -1.
			writer.WriteAttributeString ("to", data.childs.ContainsKey(go) ? data.childs[go].id.ToString() : "-1");
			writer.WriteEndElement ();
		}
		
		writer.WriteEndElement ();
		
		writer.WriteStartElement("Obstacles");
		
		foreach (BlocData.GenericObject go in data.obstacles) {
			WriteGenericObject("Obstacle", go, writer);
		}
		
		writer.WriteEndElement ();
		
		writer.WriteEndElement ();
	}

	/// <summary>
	/// Gets the object from node.
	/// </summary>
	/// <returns>The object from node.</returns>
	/// <param name="node">Node.</param>
	static BlocData.GenericObject GetObjectFromNode(XmlNode node){

		// Creates the concrete subclass for an obstacle element, picked by the first of four
		// marker attributes present, then fills in the common and type-specific fields.
		BlocData.GenericObject obj = new BlocData.GenericObject();

		// Checked in a fixed order, so an element carrying several marker attributes becomes the
		// first matching type.
		if (node.Attributes ["CoinsGentype"] != null) {
			obj = new BlocData.CoinsGeneratorData();
		} else if (node.Attributes ["PowerIsRandom"] != null) {
			obj = new BlocData.PowerUpData();
		} else if (node.Attributes ["AnimalWayPointX"] != null) {
			obj = new BlocData.AnimalData ();
		} else if (node.Attributes ["ActionTutorial"] != null) {
			obj = new BlocData.TriggerTutorial ();
		} else {
			obj = new BlocData.GenericObject();
		}

		// A missing name becomes an empty string; Position and Rotation are required, with x, y
		// and z children each.
		obj.name = (node.Attributes ["name"] != null) ? node.Attributes ["name"].Value : string.Empty;
		
		XmlNode pos = node.SelectSingleNode("Position");
		Vector3 position = new Vector3(float.Parse(pos.SelectSingleNode("x").InnerText, CultureInfo.InvariantCulture), float.Parse(pos.SelectSingleNode("y").InnerText, CultureInfo.InvariantCulture), float.Parse(pos.SelectSingleNode("z").InnerText, CultureInfo.InvariantCulture));
		obj.position = position;
		
		XmlNode rot = node.SelectSingleNode("Rotation");
		Quaternion rotation = Quaternion.Euler(new Vector3(float.Parse(rot.SelectSingleNode("x").InnerText, CultureInfo.InvariantCulture), float.Parse(rot.SelectSingleNode("y").InnerText, CultureInfo.InvariantCulture), float.Parse(rot.SelectSingleNode("z").InnerText, CultureInfo.InvariantCulture)));
		obj.rotation = rotation;

		// Coin fields are read only when CenterX is also present; otherwise the object keeps its
		// default coin values, and once CenterX is there all six coin attributes must be present.
		if (node.Attributes ["CoinsGentype"] != null && node.Attributes ["CenterX"] != null) {
			(obj as BlocData.CoinsGeneratorData).iType = int.Parse (node.Attributes ["CoinsGentype"].Value);
			(obj as BlocData.CoinsGeneratorData).iNCoinsJump = int.Parse (node.Attributes ["NumCoinsJump"].Value);
			(obj as BlocData.CoinsGeneratorData).fSeparationStraight = float.Parse (node.Attributes ["Separationstraight"].Value, CultureInfo.InvariantCulture);
			(obj as BlocData.CoinsGeneratorData).fYOffsetGeneral = float.Parse (node.Attributes ["Offsetygeneral"].Value, CultureInfo.InvariantCulture);
			Vector3 centerPos = Vector3.zero;
			centerPos.x = float.Parse (node.Attributes ["CenterX"].Value, CultureInfo.InvariantCulture);
			centerPos.y = float.Parse (node.Attributes ["CenterY"].Value, CultureInfo.InvariantCulture);
			centerPos.z = float.Parse (node.Attributes ["CenterZ"].Value, CultureInfo.InvariantCulture);
			(obj as BlocData.CoinsGeneratorData).centerPosition = centerPos;
		}
		
		// Only the value 1 gives true; any other text gives false.
		if(node.Attributes["PowerIsRandom"] != null){
			(obj as BlocData.PowerUpData).isRandom = node.Attributes["PowerIsRandom"].Value == "1" ? true : false;
		}

		if (node.Attributes ["AnimalWayPointX"] != null) {
			(obj as BlocData.AnimalData).wayPoint = new Vector3(float.Parse(node.Attributes["AnimalWayPointX"].Value, CultureInfo.InvariantCulture), float.Parse(node.Attributes["AnimalWayPointY"].Value, CultureInfo.InvariantCulture), float.Parse(node.Attributes["AnimalWayPointZ"].Value, CultureInfo.InvariantCulture));
		}

		// Once ActionTutorial is present, EndTutorial, ShowDrink, ShowInfo, InfoText and
		// TimeHideInfo are all required.
		if (node.Attributes ["ActionTutorial"] != null) {
			string actionTuto = node.Attributes ["ActionTutorial"].Value;
			// An unrecognised action string leaves action at its default value.
			if(actionTuto == "down"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.SWIPE_DOWN;
			}else if(actionTuto == "up"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.SWIPE_UP;
			}else if(actionTuto == "left"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.SWIPE_LEFT;
			}else if(actionTuto == "right"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.SWIPE_RIGHT;
			}else if(actionTuto == "tap"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.TAP;
			}else if(actionTuto == "drink"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.TAP_SHIRT;
			}else if(actionTuto == "none"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.NONE;
			}
			(obj as BlocData.TriggerTutorial).endTutorial = node.Attributes ["EndTutorial"].Value == "1" ? true : false;
			(obj as BlocData.TriggerTutorial).showDrink = node.Attributes ["ShowDrink"].Value == "1" ? true : false;
			(obj as BlocData.TriggerTutorial).showText = node.Attributes ["ShowInfo"].Value == "1" ? true : false;
			(obj as BlocData.TriggerTutorial).textInfo = node.Attributes ["InfoText"].Value;
			(obj as BlocData.TriggerTutorial).timeHideInfo = float.Parse(node.Attributes ["TimeHideInfo"].Value, CultureInfo.InvariantCulture);
		}

		
		return obj;
	}

	/// <summary>
	/// Gets the exit from node.
	/// </summary>
	/// <returns>The exit from node.</returns>
	/// <param name="node">Node.</param>
	static BlocData.GenericObject GetExitFromNode(XmlNode node){
		
		// Exits carry no position or rotation in the file, so they get zero and identity; the
		// caller sets the target index.
		BlocData.GenericObject obj = new BlocData.GenericObject();
		obj.name = (node.Attributes["name"] != null) ? node.Attributes["name"].Value : string.Empty;
		obj.position = Vector3.zero;
		obj.rotation = Quaternion.identity;

		return obj;
	}

	/// <summary>
	/// LINQ to XML version of GetObjectFromNode with the same type choice, attributes and rules,
	/// taking an XElement instead of an XmlNode.
	/// </summary>
	static BlocData.GenericObject WPGetObjectFromNode(XElement node){
		BlocData.GenericObject obj;
		
		// Same marker order as GetObjectFromNode, so both readers pick the same type for the same
		// element.
		if (node.Attribute ("CoinsGentype") != null) {
			obj = new BlocData.CoinsGeneratorData();
		} else if (node.Attribute ("PowerIsRandom") != null) {
			obj = new BlocData.PowerUpData();
		} else if (node.Attribute ("AnimalWayPointX") != null) {
			obj = new BlocData.AnimalData ();
		} else if (node.Attribute ("ActionTutorial") != null) {
			obj = new BlocData.TriggerTutorial ();
		} else {
			obj = new BlocData.GenericObject();
		}
		
		obj.name = (node.Attribute ("name") != null) ? node.Attribute ("name").Value : string.Empty;
		
		XElement pos = node.Element ("Position");
		Vector3 position = new Vector3(float.Parse(pos.Element("x").Value, CultureInfo.InvariantCulture), float.Parse(pos.Element("y").Value, CultureInfo.InvariantCulture), float.Parse(pos.Element("z").Value, CultureInfo.InvariantCulture));
		obj.position = position;
		
		XElement rot = node.Element ("Rotation");
		Quaternion rotation = Quaternion.Euler(new Vector3(float.Parse(rot.Element("x").Value, CultureInfo.InvariantCulture), float.Parse(rot.Element("y").Value, CultureInfo.InvariantCulture), float.Parse(rot.Element("z").Value, CultureInfo.InvariantCulture)));
		obj.rotation = rotation;

		// As in the XmlNode reader, coin values are filled only when CenterX is present as well.
		if (node.Attribute ("CoinsGentype") != null && node.Attribute ("CenterX") != null) {
			(obj as BlocData.CoinsGeneratorData).iType = int.Parse (node.Attribute ("CoinsGentype").Value);
			(obj as BlocData.CoinsGeneratorData).iNCoinsJump = int.Parse (node.Attribute ("NumCoinsJump").Value);
			(obj as BlocData.CoinsGeneratorData).fSeparationStraight = float.Parse (node.Attribute ("Separationstraight").Value, CultureInfo.InvariantCulture);
			(obj as BlocData.CoinsGeneratorData).fYOffsetGeneral = float.Parse (node.Attribute ("Offsetygeneral").Value, CultureInfo.InvariantCulture);
			Vector3 centerPos = Vector3.zero;
			centerPos.x = float.Parse (node.Attribute ("CenterX").Value, CultureInfo.InvariantCulture);
			centerPos.y = float.Parse (node.Attribute ("CenterY").Value, CultureInfo.InvariantCulture);
			centerPos.z = float.Parse (node.Attribute ("CenterZ").Value, CultureInfo.InvariantCulture);
			(obj as BlocData.CoinsGeneratorData).centerPosition = centerPos;
		}
		
		if(node.Attribute("PowerIsRandom") != null){
			(obj as BlocData.PowerUpData).isRandom = node.Attribute("PowerIsRandom").Value == "1" ? true : false;
		}
		
		if (node.Attribute ("AnimalWayPointX") != null) {
			(obj as BlocData.AnimalData).wayPoint = new Vector3(float.Parse(node.Attribute("AnimalWayPointX").Value, CultureInfo.InvariantCulture), float.Parse(node.Attribute("AnimalWayPointY").Value, CultureInfo.InvariantCulture), float.Parse(node.Attribute("AnimalWayPointZ").Value, CultureInfo.InvariantCulture));
		}
		if (node.Attribute ("ActionTutorial") != null) {
			string actionTuto = node.Attribute ("ActionTutorial").Value;
			if(actionTuto == "down"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.SWIPE_DOWN;
			}else if(actionTuto == "up"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.SWIPE_UP;
			}else if(actionTuto == "left"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.SWIPE_LEFT;
			}else if(actionTuto == "right"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.SWIPE_RIGHT;
			}else if(actionTuto == "tap"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.TAP;
			}else if(actionTuto == "drink"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.TAP_SHIRT;
			}else if(actionTuto == "none"){
				(obj as BlocData.TriggerTutorial).action = InputManager.INPUT.NONE;
			}
			(obj as BlocData.TriggerTutorial).endTutorial = node.Attribute ("EndTutorial").Value == "1" ? true : false;
			(obj as BlocData.TriggerTutorial).showDrink = node.Attribute ("ShowDrink").Value == "1" ? true : false;
			(obj as BlocData.TriggerTutorial).showText = node.Attribute ("ShowInfo").Value == "1" ? true : false;
			(obj as BlocData.TriggerTutorial).textInfo = node.Attribute ("InfoText").Value;
			(obj as BlocData.TriggerTutorial).timeHideInfo = float.Parse(node.Attribute ("TimeHideInfo").Value, CultureInfo.InvariantCulture);
		}
		
		return obj;
	}
	
	/// <summary>
	/// XElement counterpart of GetExitFromNode: name only, with zero position and identity
	/// rotation.
	/// </summary>
	static BlocData.GenericObject WPGetExitFromNode(XElement node){
		BlocData.GenericObject obj = new BlocData.GenericObject();
		obj.name = (node.Attribute("name") != null) ? node.Attribute("name").Value : string.Empty;
		obj.position = Vector3.zero;
		obj.rotation = Quaternion.identity;
		
		return obj;
	}

	/// <summary>
	/// Gets the sub bloc from node.
	/// </summary>
	/// <returns>The sub bloc from node.</returns>
	/// <param name="node">Node.</param>
	static BlocData.SubBlocData WPGetSubBlocFromNode(XElement node){
		// Builds a sub-bloc from an XElement; name, id, Position, Rotation and Exits are required
		// and Obstacles is optional.
		BlocData.SubBlocData subBlockData = new BlocData.SubBlocData();

		subBlockData.name = node.Attribute("name").Value;
		subBlockData.id = int.Parse (node.Attribute ("id").Value);

		XElement pos = node.Element ("Position");
		Vector3 position = new Vector3(float.Parse(pos.Element("x").Value, CultureInfo.InvariantCulture), float.Parse(pos.Element("y").Value, CultureInfo.InvariantCulture), float.Parse(pos.Element("z").Value, CultureInfo.InvariantCulture));
		subBlockData.position = position;
		
		XElement rot = node.Element ("Rotation");
		Quaternion rotation = Quaternion.Euler(new Vector3(float.Parse(rot.Element("x").Value, CultureInfo.InvariantCulture), float.Parse(rot.Element("y").Value, CultureInfo.InvariantCulture), float.Parse(rot.Element("z").Value, CultureInfo.InvariantCulture)));
		subBlockData.rotation = rotation;
		
		// Descendants() returns every nested element, not just direct children, so each element
		// below Exits is read as an exit and must carry a to attribute.
		IEnumerable<XElement> nodeListExits = node.Element("Exits").Descendants();
		foreach (XElement nodeExit in nodeListExits) {
			BlocData.GenericObject exitData = WPGetExitFromNode (nodeExit);
			exitData.to = int.Parse (nodeExit.Attribute ("to").Value);
			subBlockData.exits.Add(exitData);
		}
		if (node.Element ("Obstacles") != null) {
			
			// Only Obstacle elements are taken, at any depth below Obstacles.
			IEnumerable<XElement> nodeListObstacle = node.Element ("Obstacles").Descendants("Obstacle");
			
			foreach (XElement nodeObs in nodeListObstacle) {
				BlocData.GenericObject obstacleData = WPGetObjectFromNode (nodeObs);
				subBlockData.obstacles.Add (obstacleData);
			}
		}
		return subBlockData;
	}

	/// <summary>
	/// Gets the sub bloc from node.
	/// </summary>
	/// <returns>The sub bloc from node.</returns>
	/// <param name="node">Node.</param>
	static BlocData.SubBlocData GetSubBlocFromNode(XmlNode node){
		// Builds a sub-bloc from an XmlNode: reads name, id and transform, then the exits, which
		// AddChild later resolves, and the optional obstacles.
		BlocData.SubBlocData data = new BlocData.SubBlocData ();
		
		// name and id are required; a missing attribute fails here.
		data.name = node.Attributes["name"].Value;
		data.id = int.Parse (node.Attributes["id"].Value);
		
		XmlNode pos = node.SelectSingleNode("Position");
		Vector3 position = new Vector3(float.Parse(pos.SelectSingleNode("x").InnerText, CultureInfo.InvariantCulture), float.Parse(pos.SelectSingleNode("y").InnerText, CultureInfo.InvariantCulture), float.Parse(pos.SelectSingleNode("z").InnerText, CultureInfo.InvariantCulture));
		data.position = position;
		
		XmlNode rot = node.SelectSingleNode("Rotation");
		Quaternion rotation = Quaternion.Euler(new Vector3(float.Parse(rot.SelectSingleNode("x").InnerText, CultureInfo.InvariantCulture), float.Parse(rot.SelectSingleNode("y").InnerText, CultureInfo.InvariantCulture), float.Parse(rot.SelectSingleNode("z").InnerText, CultureInfo.InvariantCulture)));
		data.rotation = rotation;
		
		// Exits is required; each child node is read as an exit and needs a to attribute holding a
		// sub-bloc position or -1.
		XmlNodeList nodeListExits = node.SelectSingleNode("Exits").ChildNodes;
		foreach (XmlNode nodeExit in nodeListExits) {
			BlocData.GenericObject exitData = GetExitFromNode (nodeExit);
			exitData.to = int.Parse (nodeExit.Attributes["to"].Value);
			data.exits.Add(exitData);
		}
		// Obstacles may be absent; when present, every child node is parsed as an obstacle.
		if (node.SelectSingleNode ("Obstacles") != null) {
			XmlNodeList nodeListObstacle = node.SelectSingleNode ("Obstacles").ChildNodes;
			foreach (XmlNode nodeObs in nodeListObstacle) {
				BlocData.GenericObject obstacleData = GetObjectFromNode (nodeObs);
				data.obstacles.Add (obstacleData);
			}
		}
		return data;
	}
}
