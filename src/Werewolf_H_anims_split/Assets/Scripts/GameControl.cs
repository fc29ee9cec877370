/*
 * Owns the end-of-round UI. Ten static flags, set by collision code in Control, are polled in
 * Update, and each true flag activates its own EndMaskUI panel. Static flags outlive scene loads,
 * so Start clears them and hides every panel through CloseEndMask. The public methods are button
 * handlers: a pause toggle that swaps the button sprite and shows MessageMaskUI, and scene loads
 * for "Menu" and "MainScene".
 */
using UnityEngine;
using UnityEngine.UI;

public class GameControl : MonoBehaviour {

	/* 撿到項目狀態 */
	public static bool GameOverBool;
	public static bool GameOverBool1;
	public static bool GameOverBool2;
	public static bool GameOverBool3;
	public static bool GameOverBool4;
	public static bool GameOverBool5;
	public static bool GameOverBool6;
	public static bool GameOverBool7;
	public static bool GameOverBool8;
	public static bool GameOverBool9;

	/*  訊息遮罩  */
	public GameObject MessageMaskUI;
	/*  M鍵  */
	public GameObject PlayStopButton;
	public Sprite UI_02;
	public Sprite UI_03;

	/* 撿到項目轉場 */
	public GameObject EndMaskUI;
	public GameObject EndMaskUI1;
	public GameObject EndMaskUI2;
	public GameObject EndMaskUI3;
	public GameObject EndMaskUI4;
	public GameObject EndMaskUI5;
	public GameObject EndMaskUI6;
	public GameObject EndMaskUI7;
	public GameObject EndMaskUI8;	
	public GameObject EndMaskUI9;

	void Start () {
		CloseEndMask ();
		MessageMaskUI.SetActive (false);
	}

	void Update () {
		/* 撿到項目 南門福德祠 */
		if (GameOverBool == true) {
			// A flag stays true until CloseEndMask runs, so this prints and reactivates the panel
			// on every frame. Several flags can be true at once, and then several panels are
			// active together.
			print ("南門福德祠");
			EndMaskUI.SetActive (true);
		}
		/* 撿到項目 陳春記 */
		if (GameOverBool1 == true) {
			print ("陳春記");
			EndMaskUI1.SetActive (true);
		}
		/* 撿到項目 源合成 */
		if (GameOverBool2 == true) {
			print ("源合成");
			EndMaskUI2.SetActive (true);
		}
		/* 撿到項目 慶元宮 */
		if (GameOverBool3 == true) {
			print ("慶元宮");
			EndMaskUI3.SetActive (true);
		}
		/* 撿到項目 老新長興樹記 */
		if (GameOverBool4 == true) {
			print ("老新長興樹記");
			EndMaskUI4.SetActive (true);
		}
		/* 撿到項目 吳朝陽宅 */
		if (GameOverBool5 == true) {
			print ("吳朝陽宅");
			EndMaskUI5.SetActive (true);
		}
		/* 撿到項目 盧贊祥居所 */
		if (GameOverBool6 == true) {
			print ("盧贊祥居所");
			EndMaskUI6.SetActive (true);
		}
		/* 撿到項目 十三行 */
		if (GameOverBool7 == true) {
			print ("十三行");
			EndMaskUI7.SetActive (true);
		}
		/* 撿到項目 頭國小校長宿舍 */
		if (GameOverBool8 == true) {
			print ("頭國小校長宿舍");
			EndMaskUI8.SetActive (true);
		}
		/* 撿到項目 北門福德祠 */
		if (GameOverBool9 == true) {
			print ("北門福德祠");
			EndMaskUI9.SetActive (true);
		}
	}
	/* 播放暫停 */
	public void PlayStop() {
		/* 若圖示於"UI_02"狀態，將圖示變更至"UI_03" 
		 * 反之，圖示亦是 */
		if (PlayStopButton.GetComponent<Image> ().sprite.name == "UI_02") {
			// The toggle is keyed on the current sprite's asset name, so the sprite assigned to
			// UI_02 must be named "UI_02". With any other starting sprite, the first press takes
			// the else branch and hides the mask.
			PlayStopButton.GetComponent<Image> ().sprite = UI_03;
			MessageMaskUI.SetActive (true);
		} else {
			PlayStopButton.GetComponent<Image> ().sprite = UI_02;
			MessageMaskUI.SetActive (false);
		}
	}
	/* 返回按鈕 */
	public void MenuButton() {
		Application.LoadLevel ("Menu");
	}
	/* 在玩一次按鈕 MessageMask */
	public void MessagePlayButton() {
		MessageMaskUI.SetActive (false);
		// Restoring UI_02 keeps the icon in step with the hidden mask, so the next PlayStop press
		// shows the mask again.
		PlayStopButton.GetComponent<Image> ().sprite = UI_02;
	}
	/* 結束畫面 */
	public void EndAgainButton() {
		Application.LoadLevel ("MainScene");
	}
	/* 結束畫面 返回 */
	public void ReturnButton() {
		CloseEndMask ();
	}
	/* 清除撿到項目狀態，關閉撿到項目轉場 */
	void CloseEndMask () {
		// The flags are cleared as well as the panels, because hiding alone would not last: Update
		// reactivates any panel whose flag is still true.
		GameOverBool = false;
		GameOverBool1 = false;
		GameOverBool2 = false;
		GameOverBool3 = false;
		GameOverBool4 = false;
		GameOverBool5 = false;
		GameOverBool6 = false;
		GameOverBool7 = false;
		GameOverBool8 = false;
		GameOverBool9 = false;
		EndMaskUI.SetActive (false);
		EndMaskUI1.SetActive (false);
		EndMaskUI2.SetActive (false);
		EndMaskUI3.SetActive (false);
		EndMaskUI4.SetActive (false);
		EndMaskUI5.SetActive (false);
		EndMaskUI6.SetActive (false);
		EndMaskUI7.SetActive (false);
		EndMaskUI8.SetActive (false);
		EndMaskUI9.SetActive (false);
	}
}
