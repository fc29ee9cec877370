using UnityEngine;

public class DestroyMe : MonoBehaviour {

	public float DestroyTime;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// DestroyTime is a delay in seconds; zero removes the object within this frame.
		Destroy (this.gameObject, DestroyTime);
	}
}
