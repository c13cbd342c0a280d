using UnityEngine;

/// <summary>
/// Set by the lobby to start a match's countdown at once.
/// </summary>
public class PassingValuesForMultiPlayer : MonoBehaviour {
	public static bool Once;
}
