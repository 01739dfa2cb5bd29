/// <summary>
/// A file's bytes, read ahead (on a worker thread) and decoded later on the main thread.
/// </summary>
public class ByteCacheElement : CacheElement
{
	public byte[] bytes;
}
