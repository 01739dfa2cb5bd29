using System.Collections.Generic;

/// <summary>
/// A cache by key (a file's sub path) that holds at most a number of entries: when it is full the
/// entry used longest ago goes. It may be used from several threads at once.
/// </summary>
public class CacheDictionary
{
	/// <summary>
	/// How many entries a new cache holds.
	/// </summary>
	private const int DefaultMaxCacheCount = 20;

	private object m_lock = new object();
	private Dictionary<string, CacheElement> m_elements = new Dictionary<string, CacheElement>();

	/// <summary>
	/// The keys from the one used longest ago to the one used last.
	/// </summary>
	private List<string> m_useOrder = new List<string>();

	private int m_maxCacheCount = DefaultMaxCacheCount;

	public bool TryGetCacheElement(string key, out CacheElement element)
	{
		lock (m_lock)
		{
			if (!m_elements.TryGetValue(key, out element))
			{
				return false;
			}
			m_useOrder.Remove(key);
			m_useOrder.Add(key);
			return true;
		}
	}

	/// <summary>
	/// Adds the entry, or replaces the one already kept under the key.
	/// </summary>
	public void AddCacheElement(string key, CacheElement element)
	{
		lock (m_lock)
		{
			m_elements[key] = element;
			m_useOrder.Remove(key);
			m_useOrder.Add(key);
			RemoveOverCount();
		}
	}

	/// <summary>
	/// Changes how many entries the cache holds; the ones used longest ago go down to the new count.
	/// </summary>
	public void ResetMaxCacheCount(int count)
	{
		lock (m_lock)
		{
			m_maxCacheCount = count;
			RemoveOverCount();
		}
	}

	private void RemoveOverCount()
	{
		while (m_useOrder.Count > m_maxCacheCount)
		{
			m_elements.Remove(m_useOrder[0]);
			m_useOrder.RemoveAt(0);
		}
	}
}
