using UnityEngine;

/// <summary>
/// Checkpoint controller of the level 10 flight; PlayerSpawnsPoint enables it there.
/// </summary>
public class CheckPointController1 : MonoBehaviour { }
