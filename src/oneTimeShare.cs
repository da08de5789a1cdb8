using UnityEngine;

/// <summary>
/// One-time share offer after a level unlock.
/// </summary>
public class oneTimeShare : MonoBehaviour
{
}
