using UnityEngine;

/// <summary>
/// The characters of Resources/Characters.json: 0-5 shared by every line, then lines of four from 6.
/// </summary>
public class CharacterManager
{
	private static CharacterManager instance;

	public int levelsCount;
	public Character[] characters;

	public static CharacterManager Instance {
		get {
			if (instance == null) {
				instance = JsonUtility.FromJson<CharacterManager> (Resources.Load<TextAsset> ("Characters").text);
			}
			return instance;
		}
	}

	public Character GetCharacter (int index)
	{
		return characters[index];
	}

	public int GetLevelsCount ()
	{
		return levelsCount;
	}
}
