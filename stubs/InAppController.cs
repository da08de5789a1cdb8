// Stand-in for the store's product list (billing is not rebuilt here): seven product ids, in the
// order that CallbacksController.InAppCallBacks reads them.
using UnityEngine;

public class InAppController : MonoBehaviour
{
	public static InAppController instance;
	public string[] NonConsumableProducts = new string[] { "noads", "allbikes", "alllevels", "allbikesandlevels", "coinpack", "fullgame", "alllevelsoffer" };

	void Awake()
	{
		instance = this;
	}
}
