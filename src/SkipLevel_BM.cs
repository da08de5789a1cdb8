using UnityEngine;

/// <summary>
/// Skip level offer of a level.
/// </summary>
public class SkipLevel_BM : MonoBehaviour
{
}
