using UnityEngine;

/// <summary>
/// Store page of the garage.
/// </summary>
public class StorePage_BM : MonoBehaviour
{
}
