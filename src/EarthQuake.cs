using UnityEngine;
using System.Collections;

public class EarthQuake : MonoBehaviour {
	
	// Shake time of CallSmall, in seconds.
	const float smallTime = 0.1f;
	
	void Awake() {
		BattleFieldHandler.myEarthQuake = this;
	}
	
	/// <summary>
	/// A short small shake, for callers that give no time.
	/// </summary>
	public void CallSmall() {
		StartCoroutine(PlaySmall(smallTime));
	}
	
	// Reached by SendMessage with the shake time.
	IEnumerator PlaySmall(float fTime) {
		yield return StartCoroutine(Shake(fTime,5,10));
	}
	
	IEnumerator PlayBig(float fTime) {
		yield return StartCoroutine(Shake(fTime,10,20));
	}
	
	/// <summary>
	/// Jitters the field every 0.016 s of real time, within ±x and ±y, then puts it back at 0.
	/// Integer Range excludes its upper bound, so x 5 gives -5 to 4.
	/// </summary>
	IEnumerator Shake(float fTime,int x,int y) {
		float f = 0f;
		while(f < fTime) {
			transform.localPosition = new Vector3(Random.Range(-x,x),Random.Range(-y,y),0f);
			// The elapsed time is counted in fixed 0.016 steps, so a slow frame does not shorten
			// the shake.
			f += 0.016f;
			float fStart = Time.realtimeSinceStartup;
			while(Time.realtimeSinceStartup < fStart + 0.016f) yield return null;
		}
		transform.localPosition = new Vector3(0f,0f,0f);
	}
}
