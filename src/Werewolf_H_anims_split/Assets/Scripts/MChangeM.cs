/*
 * Button handler that loads the "MainScene" scene.
 */
using UnityEngine;

public class MChangeM : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
	public void NextButton() {
		Application.LoadLevel("MainScene");
	}
}
