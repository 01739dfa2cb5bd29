/*
 * Spawns beasts one at a time and counts the bites left; each bite moves it to a respawn point or
 * a random spot and spawns a new beast until hp runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BeastCenter : MonoBehaviour {
	
	public bool isHiding;
	public UISprite myUISprite = null;
	
	public Beast myOriginalBeast = null;
	public UIWidget[] respawnPosition = new UIWidget[5];
	private int hp;
	
	IEnumerator Start () {
		myUISprite.enabled = false;
		while(!DataCenterHandler._isReady)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		hp = TrapReader.Data[12]._hp;
		
		CreateBeast();
	}
	
	private void CreateBeast()
	{
		Beast myBeast = NGUITools.AddChild(gameObject, myOriginalBeast.gameObject)
			.GetComponent<Beast>();

		myBeast.transform.parent = BattleFieldHandler.myObjectContainer.transform;
		
		myBeast.myBeastCenter = this;
		
		myBeast.isHiding = isHiding;
	}
	
	
	public void Hit()
	{
		hp--;
		
		if(hp <= 0)
		{
			Die();
		}
		else
		{
			
			// Slots are used from the end downward: hp 3 drops to 2 and picks respawnPosition[1];
			// an empty slot falls back to a random local position within ±240.
			if(respawnPosition[ hp - 1 ] != null)
			{
				transform.position = respawnPosition[ hp - 1 ].transform.position;
			}
			else
			{
				transform.localPosition = new Vector3(Random.Range(-240f,240f),Random.Range(-240f,240f),0);
			}
				
			CreateBeast();
		}
	}
	
	public void Die()
	{
		Destroy(gameObject);
	}
}
