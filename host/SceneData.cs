// The scene's data: cat and ward names and the stories of each ward (talkStory's stData).
using System.Linq;

public static partial class Scene
{
	// 0-3 the normal kinds, 4 the tutorial's special cat, 5-17 after their roles.
	public static readonly string[] CatNames = {
		"しろのら", "ぶちのら", "くろのら", "とらのら", "ひろしま", "まおうぐん", "さかなや", "がっこう", "おいのり",
		"こうこく", "うさみみ", "おうじ", "おひめさま", "くろまほう", "ペリカン", "がくだん", "スローライフ", "のうふ" };

	public static readonly string[] WardNames = {
		"千代田", "中央", "港", "新宿", "文京", "台東", "墨田", "江東", "品川", "目黒", "大田", "世田谷",
		"渋谷", "中野", "杉並", "豊島", "北", "荒川", "板橋", "練馬", "足立", "葛飾", "江戸川" };

	// Cats are numbered from 1 (0 shows none); talkPosi 0-2 is the speaking cat, 3 the narration.
	private static talkData Line(int left, int centre, int right, int posi, string text, int ward)
	{
		return new talkData { charaL = left, charaC = centre, charaR = right, talkPosi = posi, talk = string.Format(text, WardNames[ward]) };
	}

	private static storyData[] Stories()
	{
		return Many(Wards, w =>
		{
			int guest = w % 14 + 5;
			return new storyData { data = new[] {
				new talkList { data = new[] {
					Line(1, 0, guest, 3, "{0}区にねこ達がやってきた。", w),
					Line(1, 0, guest, 0, "ここが{0}区かにゃ！ニンゲンがいっぱいいるにゃ。", w),
					Line(1, 0, guest, 2, "さっそくねこ好きを増やすにゃ！", w) } },
				new talkList { data = new[] {
					Line(0, 2, 0, 1, "{0}区のニンゲンの半分がねこ好きになったにゃ！", w),
					Line(0, 2, 0, 3, "ねこの噂が{0}区じゅうに広まっていく…", w) } },
				new talkList { data = new[] {
					Line(1, guest, 4, 0, "{0}区はねこ好きでいっぱいにゃ！", w),
					Line(1, guest, 4, 1, "おさかなもたくさんもらえるにゃ。", w),
					Line(1, guest, 4, 2, "つぎの区へ行くにゃ！", w),
					Line(1, guest, 4, 3, "{0}区をせいはした！", w) } } } };
		});
	}
}
