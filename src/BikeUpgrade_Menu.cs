using UnityEngine;

/// <summary>
/// The bike previewed in the garage; UpdateBike shows part n of each list for the current_*Menu
/// numbers.
/// </summary>
public class BikeUpgrade_Menu : MonoBehaviour
{
	public int current_bikeMenu = 1;
	public int current_jacketMenu = 1;
	public int current_helmetMenu = 1;
	public int current_pantMenu = 1;
	public GameObject[] bikes;
	public GameObject[] jackets;
	public GameObject[] helmets;
	public GameObject[] pants;

	public void UpdateBike()
	{
		ShowPart(bikes, current_bikeMenu);
		ShowPart(jackets, current_jacketMenu);
		ShowPart(helmets, current_helmetMenu);
		ShowPart(pants, current_pantMenu);
	}

	void ShowPart(GameObject[] parts, int numb)
	{
		for (int i = 0; i < parts.Length; i++)
			parts[i].SetActive(i == numb - 1);
	}
}
