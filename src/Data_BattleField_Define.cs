/// <summary>
/// One stage row from BattleFieldReader: multipliers stored as fractions of the percent columns,
/// story ids where -1 means none, three paired star condition and value slots, and a group id that
/// is -1 until read.
/// </summary>
public class Data_BattleField_Define {
	public int _id;
    // The name of the scene
    public string _mapName;
    public int _nameStringID;
	public int _lv;
	public float _hpAdjust;
	public float _trapAtkAdjust;
	public float _monAtkAdjust;
	public float _atkSpeedAdjust;
	public float _defAdjust;
	public float _goldAdjust;
    // 0: false
    // 1: true
	public bool _isAdventure;
    // StoryID
    // "-1,0,1,..."
	public int _story_OP;
    public int _story_ED;
    public EnumDefine.ThreeStarType[] _starCondition=new EnumDefine.ThreeStarType[3];
    public int[] _starValue=new int[3];
	public int _groupId=-1;
	public EnumDefine.StageType _stageType;
}
