using UnityEngine;

/// <summary>
/// The equipped bike and outfit, by item number.
/// </summary>
public class BikeUpgrade : MonoBehaviour
{
	public static int current_bike = 1;
	public static int current_jacket = 1;
	public static int current_helmet = 1;
	public static int current_pant = 1;
}
