/*
 * In Awake, and from the context menu, appends one LevelInfo per line built from level,
 * experience, reward money and repair money.
 */
using UnityEngine;

[RequireComponent(typeof(LevelsData))]
public class LevelsDataConfig : MonoBehaviour 
{	
	public TextAsset file;
		
	LevelsData levelsData;
	
	void Awake()
	{
		levelsData = GetComponent<LevelsData>();
		LoadData();
	}
	
	[ContextMenu("Load")]
	public void LoadData()
	{
		string text = file.text;
		string[] lines = text.Split ('\n');
		
		foreach(string line in lines)
		{
			string[] data = line.Split(';');
			int level = int.Parse(data[0]);
			int exp = int.Parse(data[1]);
			Money reward = new Money(data[2].Equals("c") ? Money.Type.Cash : Money.Type.Gold, int.Parse(data[3]));
			Money repair = new Money(data[4].Equals("c") ? Money.Type.Cash : Money.Type.Gold, int.Parse(data[5]));
			
			LevelInfo info = new LevelInfo(level, exp, reward, repair);
			
			// Appends without clearing, so running Load again adds every level a second time.
			levelsData.levels.Add(info);
		}
	}	
}
