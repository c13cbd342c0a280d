using UnityEngine;

/// <summary>
/// The sound and music settings that AudioPause applies.
/// </summary>
public class GameManager : MonoBehaviour {
	public static bool isSoundMute;
	public static bool isMusicMute;
}
