using UnityEngine;
using VoxelBusters.Utility;

public class LobyTopBar : MonoBehaviour {
    public UILabel version;

	// Use this for initialization
	void Start () {
		// Shown as bundle version, then a hyphen, then the revision number.
		version.text = PlayerSettings.GetBundleVersion() + "-" + SystemDefine.REVISION.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
