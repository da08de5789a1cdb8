using UnityEngine;

/// <summary>
/// Mirror surface; m_ReflectionTexture, made when it starts, is the texture the mirror is rendered
/// into.
/// </summary>
public class MirrorReflection : MonoBehaviour
{
	public static RenderTexture m_ReflectionTexture;
	public int m_TextureSize = 256;

	void Start()
	{
		m_ReflectionTexture = new RenderTexture(m_TextureSize, m_TextureSize, 16);
	}
}
