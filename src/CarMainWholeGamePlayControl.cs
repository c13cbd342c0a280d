using UnityEngine;

/// <summary>
/// The multiplayer scenes' name for the round's controller; it shares CarMain's tallies.
/// </summary>
public class CarMainWholeGamePlayControl : CarMain {
}
