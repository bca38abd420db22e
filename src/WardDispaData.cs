using System;

// 区ごとの派遣データ (GameManager がセーブ・ロードする)
[Serializable]
public class WardDispaData
{
	public bool dispatchFlag;
	public bool clearFlag;
	public bool firstFlag;
	public bool escapeFlag;

	// 残り時間(秒)
	public int dispatchTime;
	// 派遣したみりょく
	public int dispatchCharm;
	// 獲得おさかな
	public int dispaAcquire;
	// 特殊ねこの番号 (ねこの総数ならボーナスなし)
	public int dispatchBonus;

	// 派遣したねこ数・帰ってこないねこ数 (ふつうのねこ4種)
	public int[] dispatchCharas = new int[4];
	public int[] dispatchEscape = new int[4];
}
