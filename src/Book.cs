/*
 * Runs a two-tab character book screen. Tab 1 shows the book grid and a story sub-panel; tab 2
 * shows a level-up carousel. OnEnable reads every character level from GameManager to show only
 * unlocked entries and record nowMax, then opens tab 1. On tab 2 the selected index count moves by
 * arrow buttons, which skip hidden entries, or by dragging the scroll view. Either path centers
 * the carousel and ends in ChangeDetail, which fills current and next-level stats from
 * CharacterData. DragStart sets scrollFlag and ChangeDetail clears it, so tab and arrow input is
 * ignored until a drag settles.
 */
using UnityEngine;
using System.Collections;

using dObject;

public class Book : MonoBehaviour {

	[SerializeField]
	private bool tab1Flag;
	[SerializeField]
	private bool scrollFlag;
	[SerializeField]
	private int	count;
	[SerializeField]
	private int	maxCount;
	/// <summary>
	/// Highest index with a nonzero level, set by ConfirmAnLockChara; ChangeDetail hides the right
	/// arrow when count equals it.
	/// </summary>
	[SerializeField]
	private int	nowMax;
	[SerializeField]
	private GameObject book;
	[SerializeField]
	private Transform charas;
	[SerializeField]
	private GameObject levelup;
	[SerializeField]
	private GameObject story;
	[SerializeField]
	private Transform sGrid;
	[SerializeField]
	private UIScrollView scrollview;
	[SerializeField]
	private Transform tab2Grid;
	[SerializeField]
	private Transform zero;
	[SerializeField]
	private UICenterOnChild tab2Center;
	[SerializeField]
	private UISprite detailName;
	[SerializeField]
	private UILabel detailCount;
	[SerializeField]
	private UILabel detailLabelBefore;
	[SerializeField]
	private UILabel detailLabelAfter;
	[SerializeField]
	private UILabel skillLabelBefore;
	[SerializeField]
	private UILabel skillLabelAfter;
	[SerializeField]
	private GameObject tab1_on;
	[SerializeField]
	private GameObject tab2_on;
	[SerializeField]
	private GameObject tab1_off;
	[SerializeField]
	private GameObject tab2_off;
	[SerializeField]
	private GameObject storyBtn;
	[SerializeField]
	private GameObject leftBtn;
	[SerializeField]
	private GameObject rightBtn;
	[SerializeField]
	private UIButton lvBtn;
	[SerializeField]
	private UIButton goodByeBtn;
	[SerializeField]
	private BoxCollider lvBox;
	[SerializeField]
	private BoxCollider goodByeBox;
	/// <summary>
	/// Filled by ChangeDetail with level, charm and time for both the current and the next level.
	/// </summary>
	private string detailText = "Lv.{0}\nみりょく：{1}\n時間：{2}秒";
	private string lvText = "おさかな\n{0}匹で";

	void Start(){
		// Read once here; OnRight never steps count to or past it.
		maxCount = tab2Grid.childCount;
		scrollview.onStoppedMoving += ScrollFinished;
		scrollview.onDragStarted += DragStart;
	}

	/// <summary>
	/// A nonzero level counts as unlocked: that tab 2 entry is shown and the matching book entry's
	/// collider is enabled. For example, levels {1,0,2} show entries 0 and 2 and leave nowMax at 2.
	/// Both child lists need at least as many children as the level array.
	/// </summary>
	void ConfirmAnLockChara(){
		nowMax = 0;

		var charaLvs = GameManager.Instance.getCharaLv();
		for(int i=0; i<charaLvs.Length;i++){
			if(charaLvs[i]!=0){
				nowMax=i;
				tab2Grid.GetChild(i).gameObject.SetActive(true);
				charas.GetChild(i).GetComponent<BoxCollider>().enabled = true;
			}
			else {
				tab2Grid.GetChild(i).gameObject.SetActive(false);
				charas.GetChild(i).GetComponent<BoxCollider>().enabled = false;
			}
			tab2Grid.GetComponent<UIGrid>().enabled = true;
			charas.GetChild(i).GetComponent<UIButton>().OnEnabled();
		}
	}

	void OnEnable(){
		ConfirmAnLockChara();
		OnTab1();
	}

	public void OnTab1(){
		// Tab switches are dropped while a drag has not yet reached ChangeDetail.
		if(scrollFlag)return;

		tab1Flag	= true;
		tab1_on.SetActive(true);
		tab2_on.SetActive(false);
		tab1_off.SetActive(false);
		tab2_off.SetActive(true);
		storyBtn.SetActive(true);
		book.SetActive(true);
		story.SetActive(false);
		levelup.SetActive(false);
		
	}
	public void OnTab2(){
		if(scrollFlag)return;

		count = 0;
		tab1Flag	= false;
		tab1_on.SetActive(false);
		tab2_on.SetActive(true);
		tab1_off.SetActive(true);
		tab2_off.SetActive(false);
		storyBtn.SetActive(false);
		book.SetActive(false);
		story.SetActive(false);
		levelup.SetActive(true);

		// Centering runs in a coroutine deferred to the end of this frame, after levelup has just
		// been activated, and then details refresh for count 0.
		StartCoroutine("ResetCenterScroll");
	}
	IEnumerator ResetCenterScroll(){
		yield return new WaitForEndOfFrame();
		tab2Center.CenterOn(zero);
		ChangeDetail();
	}

	public void OnLeft(){

		if(scrollFlag)return;

		// Steps down past hidden entries. For example, from count 3 with entry 2 hidden and entry
		// 1 shown, count ends at 1 and the carousel centers there.
		count--;
		while (count >= 0) {
			if (tab2Grid.GetChild(count).gameObject.activeSelf) {
				ButtonScrollFinished();
				return;
			}
			count--;
		}
		return;

	}
	public void OnRight(){

		if(scrollFlag)return;
		// Mirror of OnLeft, walking up toward maxCount and skipping hidden entries.
		count++;
		while (count < maxCount) {
			if (tab2Grid.GetChild(count).gameObject.activeSelf) {
				ButtonScrollFinished();
				return;
			}
			count++;
		}
		return;

	}

	void ButtonScrollFinished(){
		tab2Center.CenterOn(tab2Grid.GetChild(count));
		ChangeDetail();
	}

	void DragStart(){
		scrollFlag = true;
	}
	void ScrollFinished(){
		// Takes the index from the centered child's name, so tab2Grid children must be named by
		// their integer index or int.Parse throws.
		count = int.Parse(tab2Center.centeredObject.name);
		ChangeDetail();
	}

	public void ChangeDetail(){
		// lv is the column into every CharacterData table for this row.
		var lv = GameManager.Instance.getCharaLv(count);
		detailName.spriteName = "chara_name" + count;
		Debug.Log(string.Format("count : {0}, lv : {1}",count,lv));
		var time = CharacterData.time[count,lv];
		detailLabelBefore.text = string.Format(detailText,lv,CharacterData.charm[count,lv],time);
			skillLabelBefore.text = string.Format(CharacterData.bookskillText[count],CharacterData.skill[count,lv]);
		// Level 5 is treated as the top. Only below it is the lv+1 column read and level-up left
		// tappable; at 5 a fixed message replaces the next-level text.
		if(lv != 5){
			lvBox.enabled = true;
			var ntime = CharacterData.time[count,lv+1];
			detailLabelAfter.text = string.Format(detailText,lv+1,CharacterData.charm[count,lv+1],ntime);
			skillLabelAfter.text = string.Format(CharacterData.bookskillText[count],CharacterData.skill[count,lv+1]);
		}
		else{
			lvBox.enabled = false;
			detailLabelAfter.text = "これ以上\nレベルアップ\nできません！";
			skillLabelAfter.text = "NoData";
		}
		// The left arrow hides at index 0 and the right arrow at nowMax.
		leftBtn.SetActive(count!=0);
		rightBtn.SetActive(count!=nowMax);

		// The good-bye collider is enabled only for indexes 0 to 3.
		goodByeBox.enabled = count<4;
		lvBtn.OnEnabled();
		goodByeBtn.OnEnabled();
		// Releases the lock set by DragStart, so buttons work again once details match the
		// centered entry.
		scrollFlag = false;
	}

	public void OnSelect(string num){
		GameManager.Instance.setBookChara(int.Parse(num));
	}
	public void OnSelectLevelUP(){
		GameManager.Instance.setLevelUPChara(count);
	}
	public void OnSelectGoodBye(){
		GameManager.Instance.setGoodByeChara(count);
	}

	public void OnShowStoryTab(){
		book.SetActive(false);
		story.SetActive(true);
		storyBtn.SetActive(false);

		// Walks the first 23 children of sGrid. It activates child marks by percent: from 100 up,
		// children 1 to 3; from 50, children 1 and 2; from 1, child 1 only. Child 0 is never
		// touched. For example, 60 activates children 1 and 2.
		for(int i=0;i<23;i++){
			var per = GameManager.Instance.getSelectWardPercent(i);
			if(per != 0){
				var thisBtn = sGrid.GetChild(i);
				if(per >= 100){
					for(int j=1;j<4;j++){
						thisBtn.GetChild(j).gameObject.SetActive(true);
					}
				}
				else if(per >= 50){
					for(int j=1;j<3;j++){
						thisBtn.GetChild(j).gameObject.SetActive(true);
					}
				}
				else if(per >= 1){
					for(int j=1;j<2;j++){
						thisBtn.GetChild(j).gameObject.SetActive(true);
					}
				}
			}
		}
	}
	public void OnHideStoryTab(){
		book.SetActive(true);
		story.SetActive(false);
		storyBtn.SetActive(true);
	}


	/// <summary>
	/// Both strings come from the button and are parsed to ints, so a non-numeric value throws.
	/// </summary>
	public void OnSelectStory(string ward,string num){
		int w = int.Parse(ward);
		int n = int.Parse(num);
		GameManager.Instance.story.ShowBookTalk(w,n);
	}
	

}
