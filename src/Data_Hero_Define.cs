/// <summary>
/// Hero record that keeps display text directly as strings, with base stats and skill id and evolve
/// cost arrays sized by GameDefine.
/// </summary>
public class Data_Hero_Define {
	public int _id;
	public string _spriteName;
	public string _titleString;
	public string _nameString;
	
	public EnumDefine.Element _element;
	
	public int _tallentID;
	public string _tallentIconName;
	public string _tallentName;
	public string _tallentDescription;
	
	public int _vit;
	public int _str;
	public int _dex;
	
	public int[] _skill = new int [GameDefine._maxHeroSkills];
	public int[] _evolveCost = new int [GameDefine._maxEvolveTimes];
	
	
}
