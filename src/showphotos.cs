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
		Textures [0] = new Texture2D (Screen.width, Screen.height);
		// Reads slot 0 only, which Capturedata1 never fills, so this decodes whatever is left
		// there.
		Textures [0].LoadImage (capture.Photosarray[0]);
		


		Spr1 = Sprite.Create (Textures[0], new Rect (0, 0, (Screen.width / 2), (Screen.height / 2)), new Vector2 (0, 0));
		Image [0].overrideSprite = Spr1;
		// Clearing right after display means each set of captures is shown once.
		capture.Mee.Resetcapture ();
	}
}
