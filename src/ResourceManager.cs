/*
 * Loads text, asset bundles and textures, looking first in Resources or the persistent data path
 * and then in a streaming-asset file reader. Decoded textures and raw image bytes are kept in two
 * CacheDictionary maps keyed by sub-path, so later requests skip the disk. PreLoadBytes fills the
 * byte cache on a thread-pool worker, and LoadTexture then decodes from that cache when the bytes
 * are already there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

public class ResourceManager
{
	private static ResourceManager _instance;
	private string ResourceRootPath = string.Empty;

	private StreamingAssetTaker m_fileTaker;

	private CacheDictionary cacheTextureMap = new CacheDictionary();

	private CacheDictionary cacheTextureByteMap = new CacheDictionary();

	private ResourceManager()
	{
		ResourceRootPath = Application.persistentDataPath;
		m_fileTaker = StreamingAssetTaker.CreateFileTaker();
	}

	/// <summary>
	/// Created lazily on first access; the constructor fixes the root path and file reader for the
	/// instance's whole life.
	/// </summary>
	public static ResourceManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ResourceManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Prefers a file under the persistent data path; otherwise loads a TextAsset from Resources
	/// with the extension removed. Returns an empty string when neither exists.
	/// </summary>
	public string LoadDataString(string filePath)
	{
		string fullPath = Path.Combine(ResourceRootPath, filePath);
		string content = string.Empty;
		if (File.Exists(fullPath))
		{
			using (StreamReader streamReader = new StreamReader(fullPath, System.Text.Encoding.UTF8))
			{
				content = streamReader.ReadToEnd();
			}
		}
		else
		{
			string path = CutExtensionName(filePath);
			TextAsset textAsset = Resources.Load(path) as TextAsset;
			if (null != textAsset)
			{
				content = textAsset.text;
			}
		}
		return content;
	}

    public IEnumerator LoadDataToUnity(string filePath)
    {
        // Builds a file URL under the persistent data path, so filePath is relative to that
        // folder.
        string wFilePath = string.Format("file:///{0}/{1}", ResourceRootPath, filePath);
        WWW www = new WWW(wFilePath);
        yield return www;

        AssetBundle bundle = www.assetBundle;
        // A failed load has no bundle. The loaded assets stay in memory after the bundle is unloaded.
        if (null != bundle)
        {
            bundle.LoadAll();
            bundle.Unload(false);
        }
        www.Dispose();
    }

	private void CreateDirectory()
	{
	}

	public void PreLoadBytes(string subPath)
	{
		CacheElement element = null;
		if (cacheTextureByteMap.TryGetCacheElement(subPath, out element))
		{
			Debug.LogWarning(string.Format("PreLoad file already exist. subPath:{0} ", subPath));
			return;
		}
		// A path that is already cached is skipped with a warning; otherwise the read runs off the
		// main thread in LoadTex.
		ThreadPool.QueueUserWorkItem(LoadTex, subPath);
	}

	/// <summary>
	/// Runs on a thread-pool thread; a missing file logs an error and leaves the cache untouched.
	/// </summary>
	private void LoadTex(object obj)
	{
		string subPath = (string)obj;
		if (!m_fileTaker.IsFileExists(subPath))
		{
			Debug.LogError(string.Format("PreLoad file fail. subPath:{0} ", subPath));
			return;
		}
		byte[] bytes = m_fileTaker.GetBytes(subPath);
		cacheTextureByteMap.AddCacheElement(subPath, new ByteCacheElement
		{
			bytes = bytes
		});
	}

	public Texture2D LoadTexture(string subPath, TextureFormat textureFormat = TextureFormat.RGBA4444)
	{
		Texture2D texture2D = Resources.Load(CutExtensionName(subPath)) as Texture2D;
		if (null == texture2D)
		{
			CacheElement element = new CacheElement();
			// The 1024x1024 size is replaced by the image's own size when LoadImage succeeds. If
			// no bytes are found, the blank texture is still returned, not null.
			texture2D = new Texture2D(1024, 1024, textureFormat, false);
			if (cacheTextureByteMap.TryGetCacheElement(subPath, out element))
			{
				ByteCacheElement byteCacheElement = element as ByteCacheElement;
				texture2D.LoadImage(byteCacheElement.bytes);
				return texture2D;
			}
			if (m_fileTaker.IsFileExists(subPath))
			{
				byte[] bytes = m_fileTaker.GetBytes(subPath);
				cacheTextureByteMap.AddCacheElement(subPath, new ByteCacheElement
				{
					bytes = bytes
				});
				texture2D.LoadImage(bytes);
			}
			else
			{
				Debug.Log(string.Format("LoadTexture file fail. subPath:{0} ", subPath));
			}
		}
		return texture2D;
	}

	public IEnumerator WaitForLoadTexture(string subPath, Action<Texture2D> act)
	{
		CacheElement element = new TextureCacheElement();
		// On a cache hit the callback runs at once, with no frame delay.
		if (cacheTextureMap.TryGetCacheElement(subPath, out element))
		{
			TextureCacheElement textureCacheElement = (TextureCacheElement)element;
			act(textureCacheElement.texture);
			yield break;
		}
		string fullPath = Path.Combine(Application.streamingAssetsPath, subPath);
		string loadResourcePath = CutExtensionName(subPath);
		TextureCacheElement ele = new TextureCacheElement();
		Texture2D texture2D = Resources.Load(loadResourcePath) as Texture2D;
		if (null == texture2D)
		{
			string loadPath = ToPlatformPath(fullPath);
			WWW www = new WWW(loadPath);
			yield return www;
			// On failure the error is logged and the coroutine ends without calling act, so
			// callers receive nothing.
			if (!string.IsNullOrEmpty(www.error))
			{
				Debug.Log(www.error);
				Debug.Log(string.Format("LoadTexture file fail. subPath:{0} fullPath:{1}", subPath, fullPath));
				www.Dispose();
				yield break;
			}
			ele.texture = www.texture;
			cacheTextureMap.AddCacheElement(subPath, ele);
			act(www.texture);
			www.Dispose();
			yield break;
		}
		ele.texture = texture2D;
		cacheTextureMap.AddCacheElement(subPath, ele);
		act(texture2D);
	}

	public void ResetTextureCacheCount(int count)
	{
		cacheTextureMap.ResetMaxCacheCount(count);
	}

	private string ToPlatformPath(string path)
	{
		return path;
	}

	/// <summary>
	/// Cuts at the last dot, so "ui/bg.png" becomes "ui/bg", the form Resources.Load expects; a
	/// path without a dot is returned as is.
	/// </summary>
	private string CutExtensionName(string path)
	{
		int dotIndex = path.LastIndexOf(".");
		if (dotIndex < 0)
		{
			return path;
		}
		return path.Remove(dotIndex);
	}
}
