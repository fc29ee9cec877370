/*
 * Reacts to physics collisions of the object it is attached to. When the other collider's tag is
 * one of "Wall" through "Wall9", it raises the matching static flag in GameControl and spawns a
 * copy of HitSound. GameControl.Update polls those flags every frame and shows the matching end
 * panel, so this class only signals and never touches the UI itself.
 */
using UnityEngine;

public class Control : MonoBehaviour {

	bool Challenge;
	public GameObject HitSound;

	void Start () {
		/* 安全碰撞狀態 */
		Challenge = true;
	}

	void Update(){
		
	}

	void OnCollisionEnter(Collision col){
		/* 狼人碰撞 南門福德祠 */
		if (col.collider.tag == "Wall") {
			/* 關閉狀態 */
			Challenge = false;
			// A collider has exactly one tag, so at most one of these branches runs per collision.
			// "Wall" maps to GameOverBool and each "WallN" to GameOverBoolN.
			GameControl.GameOverBool = true;
			// The sound object is placed at this object's position, not at the contact point, and
			// with no rotation. HitSound must be assigned in the Inspector, or Instantiate throws.
			Instantiate (HitSound, transform.position, Quaternion.identity);
		}
		/* 狼人碰撞 陳春記 */
		if (col.collider.tag == "Wall1") {
			/* 關閉狀態 */
			Challenge = false;
			GameControl.GameOverBool1 = true;
			Instantiate (HitSound, transform.position, Quaternion.identity);
		}
		/* 狼人碰撞 源合成 */
		if (col.collider.tag == "Wall2") {
			/* 關閉狀態 */
			Challenge = false;
			GameControl.GameOverBool2 = true;
			Instantiate (HitSound, transform.position, Quaternion.identity);
		}
		/* 狼人碰撞 慶元宮 */
		if (col.collider.tag == "Wall3") {
			/* 關閉狀態 */
			Challenge = false;
			GameControl.GameOverBool3 = true;
			Instantiate (HitSound, transform.position, Quaternion.identity);
		}
		/* 狼人碰撞 老新長興樹記 */
		if (col.collider.tag == "Wall4") {
			/* 關閉狀態 */
			Challenge = false;
			GameControl.GameOverBool4 = true;
			Instantiate (HitSound, transform.position, Quaternion.identity);
		}
		/* 狼人碰撞 吳朝陽宅 */
		if (col.collider.tag == "Wall5") {
			/* 關閉狀態 */
			Challenge = false;
			GameControl.GameOverBool5 = true;
			Instantiate (HitSound, transform.position, Quaternion.identity);
		}
		/* 狼人碰撞 盧贊祥居所 */
		if (col.collider.tag == "Wall6") {
			/* 關閉狀態 */
			Challenge = false;
			GameControl.GameOverBool6 = true;
			Instantiate (HitSound, transform.position, Quaternion.identity);
		}
		/* 狼人碰撞 十三行 */
		if (col.collider.tag == "Wall7") {
			/* 關閉狀態 */
			Challenge = false;
			GameControl.GameOverBool7 = true; 
			Instantiate (HitSound, transform.position, Quaternion.identity);
		}
		/* 狼人碰撞 頭國小校長宿舍 */
		if (col.collider.tag == "Wall8") {
			/* 關閉狀態 */
			Challenge = false;
			GameControl.GameOverBool8 = true; 
			Instantiate (HitSound, transform.position, Quaternion.identity);
		}
		/* 狼人碰撞 北門福德祠 */
		if (col.collider.tag == "Wall9") {
			/* 關閉狀態 */
			Challenge = false;
			GameControl.GameOverBool9 = true; 
			Instantiate (HitSound, transform.position, Quaternion.identity);
		}
	}
}
