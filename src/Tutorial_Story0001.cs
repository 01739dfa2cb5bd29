/*
 * Shows myTarget while this component is enabled and hides it when disabled.
 */
using UnityEngine;

public class Tutorial_Story0001 : MonoBehaviour
{
	public GameObject myTarget;

	private void OnEnable()
	{
		this.myTarget.SetActive(true);
	}

	private void OnDisable()
	{
		this.myTarget.SetActive(false);
	}
}
