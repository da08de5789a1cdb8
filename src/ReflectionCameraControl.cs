/*
 * Inverts backface culling while this camera renders, then retargets it to MirrorReflection's
 * shared reflection texture after each render.
 */
using UnityEngine;

public class ReflectionCameraControl : MonoBehaviour
{

	void OnPreRender()
	{
		GL.SetRevertBackfacing(true);
	}

	void OnPostRender() 
	{

		GetComponent<Camera>().targetTexture = MirrorReflection.m_ReflectionTexture;
		GL.SetRevertBackfacing(false);
	}

	void OnDestroy()
	{
		GL.SetRevertBackfacing(false);
	}
}
