/*
 * Menu buttons: start loads "MChangeM", and exit quits the application, which the editor ignores.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour {

	void Start () {
		
	}

	void Update () {
		
	}
	/* 開始遊戲 */
	public void MenuStartButton() {
		Application.LoadLevel("MChangeM");
	}
	/* 離開遊戲 */
	public void MenuExitButton() {
		Application.Quit ();
	}
}
