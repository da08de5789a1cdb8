using UnityEngine;

/// <summary>
/// Level fail page; GameController shows its object when a fail is final.
/// </summary>
public class Levelfail : MonoBehaviour
{
}
