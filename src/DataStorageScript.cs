/*
 * Plain serializable records for stage progress (index, key count, best time) and for character
 * unlock state, each set by a constructor that copies its arguments into public fields.
 */
using System;
using UnityEngine;

/*
	Player Saved Data Object Instance
*/
[Serializable]
public class StageSaveData
{
	public int StageIndex;
	public int KeyCount;
	public float BestTime;
	
	public StageSaveData( int stageIndex, int keyCount, float bestTime)
	{							
		this.StageIndex = stageIndex;
		this.KeyCount = keyCount;
		this.BestTime = bestTime;
		
	}
}

//Save Important Character Data (Unlock)
[Serializable]	
public class CharacterData
{
	public int CharacterNum;
	public int Unlock;
	
	public CharacterData(int characterNum, int unlock)
	{
		this.CharacterNum = characterNum;
		this.Unlock = unlock;
	}
}
