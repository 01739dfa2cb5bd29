/// <summary>
/// One entry of a CacheDictionary; the subclasses hold what is cached.
/// </summary>
public class CacheElement
{
}
