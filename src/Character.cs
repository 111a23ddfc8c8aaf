/// <summary>
/// A creature from Characters.json: name, prefab, starting score and ad-boost points per tap.
/// </summary>
public class Character
{
	public string name;
	public string prefab;
	public int score;
	public int adBoost;
}
