/*
 * A Dictionary whose keys match when their ToString results are equal. Every key hashes to 0, so
 * each lookup compares against the stored keys one by one.
 */
using System.Collections.Generic;

//宣告字串與資料的Dictionary
public class MyDictionary<TKey, TValue> : Dictionary<TKey, TValue>
{
	public MyDictionary() : base ( new MyComparer<TKey>() ) { }
}
//字串的Dictionary
//防止類似「ProPlayerList」和「PlayerList」的字串碰撞問題
//將key強制轉為String來解決這個問題
public class MyComparer<TKey> : IEqualityComparer<TKey>
{
	public bool Equals( TKey x, TKey y )
	{
		return x.ToString() == y.ToString();
	}

	public int GetHashCode( TKey obj )
	{
		// 強制每次Hash Value都會碰撞，使每個key都會重新進行比較。
		return 0;
	}
}
