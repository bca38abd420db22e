using System;

// 区ごとのストーリー (talkStory の stData[区].data[話].data[行])
[Serializable]
public class storyData
{
	public talkList[] data;
}

// ひとつの話
[Serializable]
public class talkList
{
	public talkData[] data;
}

// 会話1行
[Serializable]
public class talkData
{
	// 表示するねこ (ねこ番号+1, 0 は表示なし)
	public int charaL;
	public int charaC;
	public int charaR;
	// 話しているねこ 0:左 1:中央 2:右 3:ナレーション
	public int talkPosi;
	public string talk;
}
