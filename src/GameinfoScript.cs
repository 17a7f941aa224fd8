/*
 * Tracks stage progress: the highest cleared stage, saved under one PlayerPrefs key, and the
 * current and next stage numbers. AwakeGameinfoScript loads the saved value and writes MINdata,
 * which is 0, first when the key is missing.
 */
using UnityEngine;

public class GameinfoScript : MonoBehaviour {
	private int StageData;
	//******************************************************
	private int MINdata;
	private int NowStageNo;
	private int NextStageNo;
	private string DataName = "clearStage";
	private int MAXdata = 10;

	public void AwakeGameinfoScript()
	{
		//***********	初回起動
		LOADGameDate();
	}

	// 今のステージ番号
	public int ReturnIntNowStageNo{
		get{
			return NowStageNo;
		}
		set{
			NowStageNo = value;
			// 次エリアへの移動
			if(NowStageNo < MAXdata){
				// At stage 10 the next number is left as it was. For example, setting 9 gives next
				// 10, and setting 10 keeps the earlier value.
				ReturnIntNextStageNo = NowStageNo + 1;
			}
		}
	}

	// 次のステージ番号
	public int ReturnIntNextStageNo{
		get{
			return NextStageNo;
		}
		set{
			NextStageNo = value;
		}
	}

	// 次の部屋と置いて、データ保管用番号
	public		int ReturnIntStageData
	{
		get{
			// Returns the stage after the highest cleared one, capped at MAXdata: 0 cleared gives
			// 1, 9 gives 10, and 10 stays 10.
			if(StageData < MAXdata){
				return StageData + 1;
			}
			return MAXdata;
		}
		set{
			StageData = value;
		}
	}

	// ゲーム情報のロード
	public void LOADGameDate()
	{
		if(false == PlayerPrefs.HasKey(DataName)){
		// 初回起動処理
			SetPrsDate(DataName, MINdata);
		}

		GetPrsDate(DataName);
	}

	// ゲーム情報のセーブ
	public void SAVEGameData(int ClearStageNo)
	{
		// Only a higher stage than the stored one is saved, so replaying an earlier stage cannot
		// lower progress.
		if(StageData < ClearStageNo){
			PlayerPrefs.SetInt(DataName, ClearStageNo);
			ReturnIntStageData = ClearStageNo;
		}
	}

	void SetPrsDate(string prsName, int prsData)
	{
		PlayerPrefs.SetInt(prsName, prsData);
	}

	void GetPrsDate(string prsName)
	{
		StageData = PlayerPrefs.GetInt(prsName);
	}

	// 条件指定用 デバッグ用
	void deleteAllPlayerPrefs()
	{
		PlayerPrefs.DeleteKey(DataName);
		LOADGameDate();
	}
	
	// 条件指定用 デバッグ用
	void setAllPlayerPrefs()
	{
		SAVEGameData(MAXdata);
		ReturnIntStageData = MAXdata;
	}
}
