using UnityEngine;
using UnityEngine.UI;

public class showphotos : MonoBehaviour
{


	private Texture2D[] Textures = new Texture2D[10];

	public UnityEngine.UI.Image [] Image = new UnityEngine.UI.Image[10];
	private Sprite Spr1;
	private Sprite Spr2;
	private Sprite Spr3;

	// Use this for initialization
	void Start ()
	{
		
	}

	public void  ShowImage()
	{
		// The previous photo's texture and sprite are released before new ones are made.
		Destroy (Textures [0]);
		Destroy (Spr1);
		Textures [0] = new Texture2D (Screen.width, Screen.height);
		// Capturedata1 fills slots 1 and 2, so slot 1 holds the first capture.
		Textures [0].LoadImage (capture.Photosarray[1]);
		


		Spr1 = Sprite.Create (Textures[0], new Rect (0, 0, (Screen.width / 2), (Screen.height / 2)), new Vector2 (0, 0));
		Image [0].overrideSprite = Spr1;
		// Clearing right after display means each set of captures is shown once.
		capture.Mee.Resetcapture ();
	}
}
