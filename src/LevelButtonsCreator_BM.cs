using UnityEngine;

/// <summary>
/// Sprites of the level buttons; level n uses _sprits[n-1].
/// </summary>
public class LevelButtonsCreator_BM : MonoBehaviour
{
	public Sprite[] _sprits;
}
