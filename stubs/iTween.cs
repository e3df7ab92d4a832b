// Stand-in for iTween: its animations are for the renderer to show, so nothing moves here.
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static void ShakeScale(GameObject target, Vector3 amount, float time) { }
}
