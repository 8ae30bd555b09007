using UnityEngine;

/// <summary>
/// Checkpoint controller of the level 5 flight; PlayerSpawnsPoint enables it there.
/// </summary>
public class CheckPointController : MonoBehaviour { }
