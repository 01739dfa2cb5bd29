/*
 * An outer trigger around a beast: the first hero ball to enter reveals the beast and gets a shock
 * label attached above it.
 */
using UnityEngine;

public class Beast_Detect : MonoBehaviour {
	
	public Beast myBeast = null;
	public CircleCollider2D myCircleCollider2D = null;
	
	public UILabel myOriginalShock = null;
	
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.tag == "Hero_Ball")
		{
			myBeast.Detect();
			// Disabling this collider makes detection fire only once.
			myCircleCollider2D.enabled = false;
			
			Hero_Ball myHeroBall = collider.gameObject.GetComponent<Hero_Ball>();
			
			UILabel myShock = 
				NGUITools.AddChild(myHeroBall.gameObject, myOriginalShock.gameObject)
				.GetComponent<UILabel>();
			
			myShock.transform.localPosition = new Vector3(3,49,0);
			
		}
	}
}
