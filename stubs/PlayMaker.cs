// Stand-in for PlayMaker (HutongGames.PlayMaker and the PlayMakerFSM component): the FSM variables
// that the scripts read and write. No state machine runs here; the start sends the FSMs' messages.
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
	public class FsmInt { public int Value { get; set; } }

	public class FsmBool { public bool Value { get; set; } }

	/// <summary>Each name gives the same variable every time it is asked for.</summary>
	public class FsmVariables
	{
		public static FsmVariables GlobalVariables { get; } = new FsmVariables();

		readonly Dictionary<string, object> variables = new Dictionary<string, object>();

		public FsmInt GetFsmInt(string name) => Get<FsmInt>(name);
		public FsmBool GetFsmBool(string name) => Get<FsmBool>(name);

		T Get<T>(string name) where T : new()
		{
			if (!variables.TryGetValue(name, out object variable)) variables[name] = variable = new T();
			return (T)variable;
		}
	}
}

public class PlayMakerFSM : UnityEngine.MonoBehaviour
{
	public HutongGames.PlayMaker.FsmVariables FsmVariables { get; } = new HutongGames.PlayMaker.FsmVariables();
}
