// STAND-IN FOR ETABS (CSI's structural analysis program) and its API assembly ETABSv1.
// ETABS cannot be had here and is not rebuilt. This assembly holds only the types and members that
// ControlEtabs calls, written from those callers. It works on a model file of its own plain JSON format
// (README, "ETABS stand-in model file"); .edb and .e2k paths both hold that format. Nothing is computed
// that the file does not hold: "analysis" only marks the model analysed, result tables come from the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace ETABSv1
{
	public enum eUnits { N_mm_C = 9 }
	public enum eForce { N = 3 }
	public enum eLength { mm = 4 }
	public enum eTemperature { C = 2 }
	public enum eFrameDesignOrientation { Column = 1, Beam = 2, Other = 6 }
	public enum eAreaDesignOrientation { Wall = 1, Floor = 2, Other = 4 }
	public enum eItemType { Objects = 0, Group = 1, SelectedObjects = 2 }
	public enum eLoadPatternType { Dead = 1, Live = 3, Quake = 5, Wind = 6, Other = 8, QuakeDrift = 37 }

	/// <summary>The stand-in model file.</summary>
	public class ModelFile
	{
		public string version = "";
		public string concreteCode = "";
		public bool analyzed;
		public List<StoryData> stories = new List<StoryData>();
		public Dictionary<string, double[]> points = new Dictionary<string, double[]>();
		public List<FrameData> frames = new List<FrameData>();
		public List<AreaData> areas = new List<AreaData>();
		public Dictionary<string, eLoadPatternType> loadPatterns = new Dictionary<string, eLoadPatternType>();
		public List<string> loadCases = new List<string>();
		public List<string> combinations = new List<string>();
		public Dictionary<string, TableData> tables = new Dictionary<string, TableData>();
		public Dictionary<string, double> preferences = new Dictionary<string, double>();
		public List<string> overwrites = new List<string>();
	}
	public class StoryData { public string name; public double elevation, height; }
	public class FrameData { public string name, label, story; public eFrameDesignOrientation orientation; public bool concrete; public string[] points; }
	public class AreaData { public string name; public eAreaDesignOrientation orientation; }
	public class TableData { public string[] fields; public List<string[]> rows = new List<string[]>(); }

	public class Helper
	{
		public cOAPI CreateObject(string fullPath) { return new cOAPI(fullPath); }
	}

	public class cOAPI
	{
		private readonly string _program;
		private cSapModel _model;
		internal cOAPI(string program) { _program = program; }
		public cSapModel SapModel { get { return _model; } }
		public int ApplicationStart()
		{
			// This stub only checks that the program path names an existing file and then makes an
			// empty model; unlike ETABS, it starts no application.
			if (string.IsNullOrEmpty(_program) || !System.IO.File.Exists(_program)) return 1;
			_model = new cSapModel();
			return 0;
		}
		/// <summary>
		/// fileSave is ignored and nothing is written, whereas ETABS saves the model first when
		/// fileSave is true.
		/// </summary>
		public int ApplicationExit(bool fileSave) { _model = null; return 0; }
	}

	public class cSapModel
	{
		internal ModelFile Data;
		internal string Path = "";
		internal bool Locked;
		internal readonly HashSet<string> Selected = new HashSet<string>();
		private eUnits _units = eUnits.N_mm_C;
		public cSapModel()
		{
			File = new cFile(this); View = new cView(); DatabaseTables = new cDatabaseTables(this); Analyze = new cAnalyze(this);
			DesignConcrete = new cDesignConcrete(this); FrameObj = new cFrameObj(this); AreaObj = new cAreaObj(this); SelectObj = new cSelect(this);
			PointObj = new cPointObj(this); Story = new cStory(this); LoadPatterns = new cLoadPatterns(this); LoadCases = new cNames(this, m => m.loadCases); RespCombo = new cNames(this, m => m.combinations);
		}
		public cFile File { get; }
		public cView View { get; }
		public cDatabaseTables DatabaseTables { get; }
		public cAnalyze Analyze { get; }
		public cDesignConcrete DesignConcrete { get; }
		public cFrameObj FrameObj { get; }
		public cAreaObj AreaObj { get; }
		public cSelect SelectObj { get; }
		public cPointObj PointObj { get; }
		public cStory Story { get; }
		public cLoadPatterns LoadPatterns { get; }
		public cNames LoadCases { get; }
		public cNames RespCombo { get; }
		public string GetModelFilename(bool IncludePath = true) { return IncludePath ? Path : System.IO.Path.GetFileName(Path); }
		/// <summary>
		/// Units are only recorded here, and values come back as stored in the file, while ETABS
		/// converts the values it returns to the present units.
		/// </summary>
		public int SetPresentUnits(eUnits units) { _units = units; return 0; }
		/// <summary>
		/// Ignores its three arguments and always sets N_mm_C, whereas ETABS sets the force, length
		/// and temperature units it is given.
		/// </summary>
		public int SetPresentUnits_2(eForce force, eLength length, eTemperature temperature) { _units = eUnits.N_mm_C; return 0; }
		public eUnits GetPresentUnits() { return _units; }
		public int GetVersion(ref string Version, ref double MyVersionNumber)
		{
			if (Data == null) return 1;
			Version = Data.version;
			double.TryParse(new string(Data.version.TakeWhile(c => char.IsDigit(c) || c == '.').ToArray()).TrimEnd('.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out MyVersionNumber);
			return 0;
		}
		public int SetModelIsLocked(bool Lockit) { Locked = Lockit; return 0; }
	}

	public class cFile
	{
		private readonly cSapModel _m;
		internal cFile(cSapModel m) { _m = m; }
		public int OpenFile(string FileName)
		{
			try
			{
				var data = JsonConvert.DeserializeObject<ModelFile>(System.IO.File.ReadAllText(FileName));
				if (data == null) return 1;
				_m.Data = data; _m.Path = System.IO.Path.GetFullPath(FileName); _m.Selected.Clear();
				return 0;
			}
			catch (Exception) { return 1; }
		}
		public int Save(string FileName)
		{
			if (_m.Data == null || string.IsNullOrEmpty(FileName)) return 1;
			try
			{
				System.IO.File.WriteAllText(FileName, JsonConvert.SerializeObject(_m.Data, Formatting.Indented, new Newtonsoft.Json.Converters.StringEnumConverter()));
				_m.Path = System.IO.Path.GetFullPath(FileName);
				return 0;
			}
			catch (Exception) { return 1; }
		}
	}

	public class cView
	{
		/// <summary>
		/// Does nothing here, while ETABS redraws its model windows.
		/// </summary>
		public int RefreshView(int Window = 0, bool Zoom = true) { return 0; }
	}

	public class cDatabaseTables
	{
		private readonly cSapModel _m;
		internal cDatabaseTables(cSapModel m) { _m = m; }
		public int GetAllTables(ref int NumberTables, ref string[] TableKey, ref string[] TableName, ref int[] ImportType, ref bool[] IsEmpty)
		{
			if (_m.Data == null) return 1;
			var tables = _m.Data.tables;
			NumberTables = tables.Count;
			TableKey = tables.Keys.ToArray();
			TableName = tables.Keys.ToArray();
			ImportType = new int[tables.Count];
			IsEmpty = tables.Values.Select(t => t.rows.Count == 0).ToArray();
			return 0;
		}
		public int GetAllFieldsInTable(string TableKey, ref int TableVersion, ref int NumberFields, ref string[] FieldKey, ref string[] FieldName, ref string[] Description, ref string[] UnitsString, ref bool[] isImportable)
		{
			TableData table;
			if (_m.Data == null || !_m.Data.tables.TryGetValue(TableKey, out table)) return 1;
			TableVersion = 1;
			NumberFields = table.fields.Length;
			FieldKey = (string[])table.fields.Clone();
			FieldName = (string[])table.fields.Clone();
			Description = new string[table.fields.Length];
			UnitsString = new string[table.fields.Length];
			isImportable = new bool[table.fields.Length];
			return 0;
		}
		private bool Select(string key, string[] requested, out string[] fields, out List<string[]> rows)
		{
			fields = null; rows = null;
			TableData table;
			if (_m.Data == null || key == null || !_m.Data.tables.TryGetValue(key, out table)) return false;
			var wanted = requested == null || requested.Length == 0 ? table.fields : table.fields.Where(f => requested.Contains(f, StringComparer.OrdinalIgnoreCase)).ToArray();
			var index = wanted.Select(f => Array.IndexOf(table.fields, f)).ToArray();
			fields = wanted;
			rows = table.rows.Select(r => index.Select(i => i < r.Length ? r[i] : "").ToArray()).ToList();
			return true;
		}
		/// <summary>
		/// GroupName is ignored and every row is returned, while ETABS limits the table to objects
		/// in that group.
		/// </summary>
		public int GetTableForDisplayArray(string TableKey, ref string[] FieldKeyList, string GroupName, ref int TableVersion, ref string[] FieldsKeysIncluded, ref int NumberRecords, ref string[] TableData)
		{
			string[] fields; List<string[]> rows;
			if (!Select(TableKey, FieldKeyList, out fields, out rows)) return 1;
			TableVersion = 1;
			FieldsKeysIncluded = fields;
			NumberRecords = rows.Count;
			TableData = rows.SelectMany(r => r).ToArray();
			return 0;
		}
		public int GetTableForDisplayCSVFile(string TableKey, ref string[] FieldKeyList, string GroupName, ref int TableVersion, string csvFilePath, string sepChar = ",")
		{
			string[] fields; List<string[]> rows;
			if (!Select(TableKey, FieldKeyList, out fields, out rows)) return 1;
			Func<string, string> cell = v => v.Contains(sepChar) || v.Contains("\"") ? "\"" + v.Replace("\"", "\"\"") + "\"" : v;
			try { System.IO.File.WriteAllLines(csvFilePath, new[] { string.Join(sepChar, fields.Select(cell)) }.Concat(rows.Select(r => string.Join(sepChar, r.Select(cell))))); }
			catch (Exception) { return 1; }
			TableVersion = 1;
			return 0;
		}
		/// <summary>
		/// These calls keep no list, so the tables are not filtered by load case, combination or
		/// pattern as they are in ETABS.
		/// </summary>
		public int SetLoadCasesSelectedForDisplay(ref string[] LoadCaseList) { return _m.Data == null ? 1 : 0; }
		public int SetLoadCombinationsSelectedForDisplay(ref string[] LoadCombinationList) { return _m.Data == null ? 1 : 0; }
		public int SetLoadPatternsSelectedForDisplay(ref string[] LoadPatternList) { return _m.Data == null ? 1 : 0; }
	}

	public class cAnalyze
	{
		private readonly cSapModel _m;
		internal cAnalyze(cSapModel m) { _m = m; }
		public int GetCaseStatus(ref int NumberItems, ref string[] CaseName, ref int[] Status)
		{
			if (_m.Data == null) return 1;
			NumberItems = _m.Data.loadCases.Count;
			CaseName = _m.Data.loadCases.ToArray();
			// Every case gets the same status, 4 once the model is marked analysed and 1 before
			// that, unlike ETABS, which reports each case on its own.
			Status = _m.Data.loadCases.Select(c => _m.Data.analyzed ? 4 : 1).ToArray();
			return 0;
		}
		public int RunAnalysis()
		{
			if (_m.Data == null || _m.Data.loadCases.Count == 0) return 1;
			_m.Data.analyzed = true;
			return 0;
		}
	}

	public class cDesignConcrete
	{
		private readonly cSapModel _m;
		internal cDesignConcrete(cSapModel m) { _m = m; ACI318_14 = new cDesignACI(m, "ACI 318-14"); ACI318_19 = new cDesignACI(m, "ACI 318-19"); }
		public cDesignACI ACI318_14 { get; }
		public cDesignACI ACI318_19 { get; }
		/// <summary>
		/// No design is run here; the call only returns 0 when the model is marked analysed,
		/// whereas ETABS performs the concrete design.
		/// </summary>
		public int StartDesign() { return _m.Data != null && _m.Data.analyzed ? 0 : 1; }
		public int GetCode(ref string CodeName)
		{
			if (_m.Data == null) return 1;
			CodeName = _m.Data.concreteCode;
			return 0;
		}
	}

	public class cDesignACI
	{
		private readonly cSapModel _m;
		private readonly string _code;
		internal cDesignACI(cSapModel m, string code) { _m = m; _code = code; }
		public int SetPreference(int Item, double Value)
		{
			if (_m.Data == null || _m.Data.concreteCode != _code) return 1;
			_m.Data.preferences[_code + " #" + Item] = Value;
			return 0;
		}
		public int SetOverwrite(string Name, int Item, double Value, eItemType ItemType = eItemType.Objects)
		{
			if (_m.Data == null || _m.Data.concreteCode != _code) return 1;
			var names = ItemType == eItemType.SelectedObjects ? _m.Data.frames.Where(f => _m.Selected.Contains(f.name)).Select(f => f.name).ToList() : new List<string> { Name };
			if (names.Count == 0) return 1;
			_m.Data.overwrites.AddRange(names.Select(n => _code + " " + n + " #" + Item + "=" + Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
			return 0;
		}
	}

	public class cFrameObj
	{
		private readonly cSapModel _m;
		internal cFrameObj(cSapModel m) { _m = m; }
		private FrameData Find(string name) { return _m.Data?.frames.FirstOrDefault(f => f.name == name); }
		public int GetNameList(ref int NumberNames, ref string[] MyName)
		{
			if (_m.Data == null) return 1;
			MyName = _m.Data.frames.Select(f => f.name).ToArray();
			NumberNames = MyName.Length;
			return 0;
		}
		public int GetDesignProcedure(string Name, ref int MyType)
		{
			var frame = Find(Name);
			if (frame == null) return 1;
			MyType = frame.concrete ? 2 : 1;
			return 0;
		}
		public int GetDesignOrientation(string Name, ref eFrameDesignOrientation DesignOrientation)
		{
			var frame = Find(Name);
			if (frame == null) return 1;
			DesignOrientation = frame.orientation;
			return 0;
		}
		public int GetPoints(string Name, ref string Point1, ref string Point2)
		{
			var frame = Find(Name);
			if (frame == null || frame.points == null || frame.points.Length != 2) return 1;
			Point1 = frame.points[0]; Point2 = frame.points[1];
			return 0;
		}
		public int GetLabelFromName(string Name, ref string Label, ref string Story)
		{
			var frame = Find(Name);
			if (frame == null) return 1;
			Label = frame.label; Story = frame.story;
			return 0;
		}
		public int SetSelected(string Name, bool Selected)
		{
			if (Find(Name) == null) return 1;
			if (Selected) _m.Selected.Add(Name); else _m.Selected.Remove(Name);
			return 0;
		}
	}

	public class cAreaObj
	{
		private readonly cSapModel _m;
		internal cAreaObj(cSapModel m) { _m = m; }
		private AreaData Find(string name) { return _m.Data?.areas.FirstOrDefault(a => a.name == name); }
		public int GetNameList(ref int NumberNames, ref string[] MyName)
		{
			if (_m.Data == null) return 1;
			MyName = _m.Data.areas.Select(a => a.name).ToArray();
			NumberNames = MyName.Length;
			return 0;
		}
		public int GetDesignOrientation(string Name, ref eAreaDesignOrientation DesignOrientation)
		{
			var area = Find(Name);
			if (area == null) return 1;
			DesignOrientation = area.orientation;
			return 0;
		}
		public int SetSelected(string Name, bool Selected)
		{
			if (Find(Name) == null) return 1;
			if (Selected) _m.Selected.Add(Name); else _m.Selected.Remove(Name);
			return 0;
		}
	}

	public class cSelect
	{
		private readonly cSapModel _m;
		internal cSelect(cSapModel m) { _m = m; }
		public int ClearSelection() { _m.Selected.Clear(); return 0; }
	}

	public class cPointObj
	{
		private readonly cSapModel _m;
		internal cPointObj(cSapModel m) { _m = m; }
		/// <summary>
		/// CSys is ignored and the stored coordinates are returned as they are, while ETABS reports
		/// them in the named coordinate system.
		/// </summary>
		public int GetCoordCartesian(string Name, ref double X, ref double Y, ref double Z, string CSys = "Global")
		{
			double[] p;
			if (_m.Data == null || Name == null || !_m.Data.points.TryGetValue(Name, out p) || p.Length != 3) return 1;
			X = p[0]; Y = p[1]; Z = p[2];
			return 0;
		}
	}

	public class cStory
	{
		private readonly cSapModel _m;
		internal cStory(cSapModel m) { _m = m; }
		public int GetStories(ref int NumberStories, ref string[] StoryNames, ref double[] StoryElevations, ref double[] StoryHeights, ref bool[] IsMasterStory, ref string[] SimilarToStory, ref bool[] SpliceAbove, ref double[] SpliceHeight)
		{
			if (_m.Data == null) return 1;
			var s = _m.Data.stories;
			NumberStories = s.Count;
			StoryNames = s.Select(x => x.name).ToArray();
			StoryElevations = s.Select(x => x.elevation).ToArray();
			StoryHeights = s.Select(x => x.height).ToArray();
			// Every story is reported as a master story with no similar story and no splice,
			// whatever the model holds, while ETABS reports each story's own settings.
			IsMasterStory = s.Select(x => true).ToArray();
			SimilarToStory = s.Select(x => "").ToArray();
			SpliceAbove = new bool[s.Count];
			SpliceHeight = new double[s.Count];
			return 0;
		}
	}

	public class cLoadPatterns
	{
		private readonly cSapModel _m;
		internal cLoadPatterns(cSapModel m) { _m = m; }
		public int GetNameList(ref int NumberNames, ref string[] MyName)
		{
			if (_m.Data == null) return 1;
			MyName = _m.Data.loadPatterns.Keys.ToArray();
			NumberNames = MyName.Length;
			return 0;
		}
		public int GetLoadType(string Name, ref eLoadPatternType MyType)
		{
			if (_m.Data == null || Name == null || !_m.Data.loadPatterns.TryGetValue(Name, out MyType)) return 1;
			return 0;
		}
	}

	public class cNames
	{
		private readonly cSapModel _m;
		private readonly Func<ModelFile, List<string>> _list;
		internal cNames(cSapModel m, Func<ModelFile, List<string>> list) { _m = m; _list = list; }
		public int GetNameList(ref int NumberNames, ref string[] MyName)
		{
			if (_m.Data == null) return 1;
			MyName = _list(_m.Data).ToArray();
			NumberNames = MyName.Length;
			return 0;
		}
	}
}
