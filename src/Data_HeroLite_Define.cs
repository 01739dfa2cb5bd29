/// <summary>
/// Hero row filled by HeroLiteReader: text is held as string ids resolved through DataManager,
/// abilities and crit values as hundredths, ball range as thousandths, with ability and skill
/// picture arrays sized by GameDefine.
/// </summary>
public class Data_HeroLite_Define {
    public int _id;
    public string _spriteName;
    public int _titleStringID;
    public int _nameStringID;
    public EnumDefine.Element _element;

    public int _tallentID;
    public float[] _heroAbility = new float[GameDefine._maxHeroLiteAbility];

    public int _age;
    public int _personalityID;
    public int _interestID;
    public int _introduceID;
    public string[] _skillPicName = new string[GameDefine._maxHeroLiteSkillPicName];
    public int _skillDescriptionID;

    public int _realHP;
    public int _realATK_M;
    public int _realATK_m;
    public float _realBallRange;
    public float _realCRI_C;
    public float _realCRI_P;
    public int _realDEF;
}
