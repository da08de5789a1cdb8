using UnityEngine;

/// <summary>
/// Slider that holds the level buttons.
/// </summary>
public class SliderControllerNew : MonoBehaviour
{
}
