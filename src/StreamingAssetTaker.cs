using System.IO;
using UnityEngine;

/// <summary>
/// Reads files under StreamingAssets. The folder is taken when the taker is made, on the main
/// thread, so that IsFileExists and GetBytes touch no Unity API and may run on a worker thread.
/// </summary>
public class StreamingAssetTaker
{
	private string m_rootPath;

	private StreamingAssetTaker(string rootPath)
	{
		m_rootPath = rootPath;
	}

	/// <summary>
	/// Makes a taker for this platform's StreamingAssets folder. Call it on the main thread.
	/// </summary>
	public static StreamingAssetTaker CreateFileTaker()
	{
		return new StreamingAssetTaker(Application.streamingAssetsPath);
	}

	public bool IsFileExists(string subPath)
	{
		return File.Exists(Path.Combine(m_rootPath, subPath));
	}

	public byte[] GetBytes(string subPath)
	{
		return File.ReadAllBytes(Path.Combine(m_rootPath, subPath));
	}
}
