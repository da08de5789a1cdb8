using UnityEngine;

/// <summary>
/// Rate us page.
/// </summary>
public class RateUs_BM : MonoBehaviour
{
}
