using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class capture : MonoBehaviour
{
	private static int Count = 0;
	private string Path1;
	public UnityEngine.GUITexture[] Photo;
	public Texture2D [] tex = new Texture2D[10];
	public static byte[][] Photosarray = new byte[10][];
	public static capture Mee;
	// Use this for initialization
	void Start () {
		Mee = this;
	}

	// Update is called once per frame
	void Update ()
	{

	}
	

	public IEnumerator Capturedata1(bool Snap = false)
	{
		if (Count < 2) {
			Count++;
			// The slot is kept, as Count may change while this capture waits for the frame.
			int slot = Count;
			print("Count"+Count);
			// Count is incremented before use, so only slots 1 and 2 are filled; slot 0 stays null
			// until reset.
			Destroy (tex [slot]);
			tex [slot]=new Texture2D (Mathf.CeilToInt(Screen.width/1.75f), Mathf.CeilToInt(Screen.height), TextureFormat.RGB24, false, false);
		
			// ReadPixels must run after the frame is rendered, so the read waits for end of frame.
			yield return new WaitForEndOfFrame ();
			tex [slot].ReadPixels (new Rect (Screen.width / 4, 0.0f, Screen.width/1.75f, Screen.height), 0, 0);

		
			tex [slot].Apply ();
		
			Photosarray [slot] = tex [slot].EncodeToPNG ();
		}
	}

	/// <summary>
	/// Clears all stored photos and lets the next two captures fill slots 1 and 2 again.
	/// </summary>
	public void  Resetcapture(){
		for (int i = 0; i < Photosarray.Length; i++) {
			
			Photosarray [i] = null;
		}
		Count = 0;
	}

}
