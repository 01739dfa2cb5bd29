/*
 * Scene bootstrap component: on Awake it registers itself in DataCenterHandler, loads shared data
 * once, ensures a SceneManager exists and attaches the SystemManager; on Start it creates the
 * shared Story panel if none exists, and each frame it plays a click particle on mouse presses.
 */
using UnityEngine;

public class DataCenter : MonoBehaviour {
	public Type myType;

	public enum Type{
		Rest,
		Battle
	}

	public UIPanel myUIPanel;
	public Story originalStory;

	public GameObject myTutorial_Touch;
	public GameObject myTutorial_Shake;
	public Tutorial_Tip myTutorial_Tip;
	public GameObject myNewHero;
	public bool isBattleField;

	public GameObject myUIRoot;

	public SceneManager mySceneManager;
	public SystemManager mySystemManager;

	// Use this for initialization
	void Awake () {
		DataCenterHandler.myDataCenter=this;
		DataCenterHandler.LoadData();
		if(myUIRoot!=null){
			// Particle scale is the inverse of the UI root's x scale: 0.0025 gives 400.
			GameDefine._ParticleScale=1/myUIRoot.transform.localScale.x;
		}
		SceneManager tmpSceneManager=FindObjectOfType<SceneManager>();

		// Instantiates the prefab only when no SceneManager is already in the scene.
		if(tmpSceneManager==null && mySceneManager!=null){
			tmpSceneManager=Instantiate(mySceneManager) as SceneManager;
		}

		NGUITools.AddChild(gameObject,mySystemManager.gameObject);
	}
	
	void Start(){
		CheckStory();
	}
	
	public void CheckStory(){
		if(DataCenterHandler.myStory==null){
			DataCenterHandler.myStory=NGUITools.AddChild(myUIPanel.gameObject,originalStory.gameObject).GetComponent<Story>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			// myBattleField is only read when myTouchDetect is set; during battle the particle
			// plays only while the touch detector reports no press.
			if(BattleFieldHandler.myTouchDetect==null || BattleFieldHandler.myBattleField.myState!=EnumDefine.BattleFieldState.Battle){
				PlayClickParticle();
			}
			else if(!BattleFieldHandler.myTouchDetect.m_bpress){
				PlayClickParticle();
			}
		}
	}
	
	void PlayClickParticle(){
		SystemManager.Instance.PlayClickParticle();
	}
}
