using UnityEngine;

/// <summary>
/// A texture already loaded.
/// </summary>
public class TextureCacheElement : CacheElement
{
	public Texture2D texture;
}
