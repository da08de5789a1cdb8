using UnityEngine;

/// <summary>
/// Pause page of a level.
/// </summary>
public class Pause_BikeMaster : MonoBehaviour
{
}
