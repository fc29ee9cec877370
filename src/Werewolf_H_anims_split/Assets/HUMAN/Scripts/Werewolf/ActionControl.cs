using UnityEngine;

public class ActionControl : MonoBehaviour {
	private Animator animator;
	public float RunSpeed = 10f;
	private float AttackTime;
	private float JumpTime;
	
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		float v = Input.GetAxis ("Vertical");
		float h = Input.GetAxis ("Horizontal");
		//Activate the Run Animation by Setting the float from 0.0f to 0.3f (Blend Tree)
		animator.SetFloat ("Run", v);
		//Walk
		transform.Translate (transform.forward * Time.deltaTime * RunSpeed * v, Space.World);
		//Rotate
		if (h >= 0.1) {
			// Overrides the axis value written above, so turning in place still plays the 0.2
			// blend-tree motion.
			animator.SetFloat ("Run", 0.2f);
			transform.RotateAround (transform.position, new Vector3 (0, 1, 0), Time.deltaTime * 60);
		} 
		if (h <= -0.1) {
			animator.SetFloat ("Run", 0.2f);
			transform.RotateAround (transform.position, new Vector3 (0, 1, 0), Time.deltaTime * -60);
		}

		AnimatorStateInfo currentstate = animator.GetCurrentAnimatorStateInfo(0);
		//Attack Time
		AttackTime += Time.deltaTime;
		JumpTime += Time.deltaTime;

		// Attack is cleared only once Attack2 is the current state and more than a second has
		// passed.
		if (AttackTime > 1.0f && currentstate.nameHash == Animator.StringToHash ("Base Layer.Attack2")) {
			animator.SetBool ("Attack", false);
		}
		if (Input.GetKeyDown (KeyCode.Space) == true) {
			JumpTime = 0f;
			animator.SetBool ("Jump", true);
		
		}
		// Jump is cleared only when 2.1 s have passed since the last Space press and the Jump
		// state is playing.
		if (JumpTime > 2.1 && currentstate.nameHash == Animator.StringToHash ("Base Layer.Jump")) {
			animator.SetBool ("Jump", false);
		}
	}
}
