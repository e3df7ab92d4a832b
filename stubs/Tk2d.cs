// Stand-in for 2D Toolkit (tk2dTextMesh, tk2dSprite): keeps the text; drawing it is the renderer's part.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; }

	/// <summary>Builds the text's mesh in 2D Toolkit; there is no mesh here.</summary>
	public void Commit() { }
}

public class tk2dSprite : MonoBehaviour { }
