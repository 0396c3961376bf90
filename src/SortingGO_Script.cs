using UnityEngine;

public class SortingGO_Script : MonoBehaviour
{
	/// <summary>
	/// Checkpoints are named by their number; this returns them in ascending numeric order, so
	/// "2" comes before "10".
	/// </summary>
	public static GameObject[] SortArray(GameObject[] array)
	{
		System.Array.Sort(array, (a, b) => int.Parse(a.name).CompareTo(int.Parse(b.name)));
		return array;
	}
}
