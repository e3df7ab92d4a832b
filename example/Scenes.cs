// The start: does for the five scripts what Unity's scenes and their PlayMaker FSMs do, creating each
// scene's objects and sending the messages, and prints what the screen would show.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HutongGames.PlayMaker;
using UnityEngine;

public static class Scenes
{
	static readonly Dictionary<string, string> materialNames = new Dictionary<string, string>
	{
		["mat1"] = "monster blauw", ["mat2"] = "monster rood", ["mat3"] = "monster groen", ["mat4"] = "monster geel", ["mat5"] = "monster paars",
	};
	static readonly string[] recordKeys = { "records_easy", "records_medium", "records_hard" };
	static FsmVariables globals => FsmVariables.GlobalVariables;

	/// <summary>dotnet run --project example -- LEVEL PUZZLE MOVES</summary>
	public static void Main(string[] args)
	{
		int level = int.Parse(args[0]), puzzle = int.Parse(args[1]), moves = int.Parse(args[2]);
		menuchartboost menu = Menu();
		menu.InitButton();
		menu.ShowButton();
		menu.CashButton();
		menu.ShowButton();
		CohesionSelectPuzzleManager select = Select(level);
		Turn(select, 16);
		Turn(select, -16);
		Solve(Game<GameManagerCohesion>(level, puzzle), moves);
		Select(level);
		Solve(Game<Tutorial>(level, puzzle), moves);
	}

	/// <summary>Loads a scene: drops the last one's objects, then makes the object with the script, its
	/// PlayMakerFSM, and what the script's public fields point at.</summary>
	public static T Load<T>() where T : MonoBehaviour, new()
	{
		foreach (GameObject old in Object.FindObjectsOfType<GameObject>()) Object.Destroy(old);
		GameObject host = new GameObject(typeof(T).Name);
		host.AddComponent<PlayMakerFSM>();
		T script = host.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(Material)) field.SetValue(script, Material(materialNames.GetValueOrDefault(field.Name, field.Name)));
			if (field.FieldType == typeof(GameObject)) field.SetValue(script, Prefab(field.Name));
			if (field.FieldType == typeof(tk2dSprite)) field.SetValue(script, new GameObject(field.Name).AddComponent<tk2dSprite>());
		}
		return script;
	}

	static Material Material(string name) => new Material { name = name };

	/// <summary>A plain object, or the prefab of that name. A prefab is an asset, not in the scene: the
	/// block's is inactive, so no raycast hits it.</summary>
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		if (name == "blokje")
		{
			prefab.AddComponent<Renderer>().material = Material("blokje");
			prefab.AddComponent<Collider>();
			prefab.SetActive(false);
		}
		if (name == "tegeltje")
		{
			prefab.AddComponent<Renderer>();
			new GameObject("Label").AddComponent<tk2dTextMesh>().transform.parent = prefab.transform;
		}
		return prefab;
	}

	/// <summary>The menu, as its scene loads.</summary>
	public static menuchartboost Menu()
	{
		menuchartboost menu = Load<menuchartboost>();
		menu.gameObject.SendMessage("Start");
		return menu;
	}

	/// <summary>The select screen of a level, as its scene loads.</summary>
	public static CohesionSelectPuzzleManager Select(int level)
	{
		globals.GetFsmInt("level").Value = level;
		CohesionSelectPuzzleManager select = Load<CohesionSelectPuzzleManager>();
		select.gameObject.SendMessage("Start");
		Debug.Log(Screen(select));
		return select;
	}

	/// <summary>A page turn as the arrows' FSM does it: step is 16 for the right arrow, -16 for the left.</summary>
	public static void Turn(CohesionSelectPuzzleManager select, int step)
	{
		FsmInt begin = globals.GetFsmInt("beginnummertegeltje");
		begin.Value += step;
		select.gameObject.SendMessage("UpdateTegeltjes", begin.Value);
		Debug.Log(Screen(select));
	}

	public static int Page(CohesionSelectPuzzleManager select) => (int)System.Math.Round((select.bolletje1.transform.position.x + 0.8f) / 0.4f);

	/// <summary>The page, the arrows, and each tile's label, with '*' when solved (icoon3) and '-' when hidden.</summary>
	public static string Screen(CohesionSelectPuzzleManager select) =>
		"select, page " + Page(select) + ", left arrow " + (select.pijllinks.activeSelf ? "shown" : "hidden") + ", right arrow "
		+ (select.pijlrechts.activeSelf ? "shown" : "hidden") + ", tiles " + string.Join(" ", Pool(select, "tegeltjeslijst").Select(tile =>
			tile.transform.Find("Label").GetComponent<tk2dTextMesh>().text + (tile.GetComponent<Renderer>().material.name.StartsWith("icoon3") ? "*" : "")
			+ (tile.activeSelf ? "" : "-")));

	/// <summary>The game or tutorial scene for a puzzle, as the select screen's and the game's FSMs set it going.</summary>
	public static T Game<T>(int level, int puzzle) where T : MonoBehaviour, new()
	{
		globals.GetFsmInt("level").Value = level;
		globals.GetFsmInt("puzzelnummer").Value = puzzle;
		T game = Load<T>();
		foreach (string message in new[] { "Start", "Init", "TekenBlokjes" }) game.gameObject.SendMessage(message);
		Debug.Log(typeof(T).Name + ", level " + level + ", puzzle " + puzzle + ":\n" + string.Join("\n", Board(game)));
		Debug.Log("aantal1-5 " + string.Join(" ", Globals.aantal1, Globals.aantal2, Globals.aantal3, Globals.aantal4, Globals.aantal5)
			+ ", aantalsoorten " + Globals.aantalsoorten + ", opl " + string.Join(" ", Globals.opl));
		Debug.Log("groups (colour:blocks) " + string.Join(" ", Groups(game)));
		return game;
	}

	/// <summary>The solve, as the game's FSM sends it.</summary>
	public static void Solve(MonoBehaviour game, int moves)
	{
		globals.GetFsmInt("aantalmoves").Value = moves;
		game.gameObject.SendMessage("PuzzelOpgelost");
		Debug.Log("solved in " + moves + ": record " + globals.GetFsmInt("record").Value
			+ ", newrecord " + game.GetComponent<PlayMakerFSM>().FsmVariables.GetFsmBool("newrecord").Value + ", saved record " + SavedRecord());
		Debug.Log("materials " + string.Join(", ", Blocks(game).Select(b => b.GetComponent<Renderer>().material.name)));
	}

	public static int SavedRecord() =>
		PlayerPrefsX.GetIntArray(recordKeys[globals.GetFsmInt("level").Value], 9999, 75)[globals.GetFsmInt("puzzelnummer").Value];

	/// <summary>The blocks on the board, from the script's own pool.</summary>
	public static IEnumerable<GameObject> Blocks(MonoBehaviour game) => Pool(game, "blokjeslijst").Where(b => b.activeSelf);

	/// <summary>A list of objects the script made and keeps to itself.</summary>
	static List<GameObject> Pool(MonoBehaviour script, string field) =>
		(List<GameObject>)script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(script);

	/// <summary>Four rows of four cells: the colour number of the block's name, or '.'.</summary>
	public static string[] Board(MonoBehaviour game)
	{
		char[][] rows = Enumerable.Range(0, 4).Select(_ => "....".ToCharArray()).ToArray();
		foreach (GameObject block in Blocks(game))
			rows[(int)(1.5f - block.transform.position.z)][(int)(block.transform.position.x + 1.5f)] = block.name[6];
		return rows.Select(row => new string(row)).ToArray();
	}

	/// <summary>Each group's colour and number of blocks.</summary>
	public static string[] Groups(MonoBehaviour game) =>
		Blocks(game).Select(b => b.transform.root).Distinct().Select(root => root.gameObject.name[6] + ":" + root.gameObject.GetComponentsInChildren<Transform>().Length).ToArray();
}
