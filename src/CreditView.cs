using UnityEngine;

public class CreditView : MonoBehaviour {
	public TableFill creditTable;
	
	//set伸縮位置設定
	public TweenPosition animeTweenPosition;
	public UIPanel scrollView;
	
	private Vector3 startPosition;
	
	void Awake () {
		// The tween's starting position is captured once, before the first enable, so each enable
		// can restart from it.
		startPosition = animeTweenPosition.gameObject.transform.localPosition;
	}
	
	// Use this for initialization
	void Start () {
		//設定Data長度
		creditTable.ResetCount(DataManager.creditLoader.GetCount());
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnEnable()
	{
		scrollView.clipOffset = new Vector2(startPosition.x,startPosition.y);
		animeTweenPosition.gameObject.transform.localPosition = startPosition;
		
		//下滑時間為Table長度
		animeTweenPosition.to = new Vector3(animeTweenPosition.from.x,animeTweenPosition.from.y + (78 * DataManager.creditLoader.GetCount()));
		
		// Duration equals the row count in seconds, so speed stays 78 units per second; 30 rows
		// take 30 s.
		animeTweenPosition.duration = DataManager.creditLoader.GetCount();
		
		animeTweenPosition.ResetToBeginning();
		animeTweenPosition.PlayForward();
	}
	
	public void OnClickBack()
	{
		gameObject.SetActive(false);
	}
	
	public void OnClickStop()
	{
		// The clip offset is set opposite to the panel's current y so the visible content stays
		// where the scroll stopped.
		scrollView.clipOffset = new Vector2(0,(-scrollView.gameObject.transform.localPosition.y));
		
		animeTweenPosition.enabled = false;
	}
}
