/*
 * Moves the player left or right from the arrow keys or from on-screen arrow buttons, driving its
 * Rigidbody, facing and walk animation. The last chosen direction is kept in a static field that
 * Raycast reads to decide which neighbouring brick to remove.
 */
using UnityEngine;

public enum CharDirection
{
	RIGHT = 0,
	LEFT =1
};

public class CharController_old : MonoBehaviour {


}

public class CharController : MonoBehaviour {

	private Animator anim;
	/// <summary>
	/// Static, so other scripts can read it; it is shared by every instance of this component.
	/// </summary>
	public static CharDirection mCharDir;
	public GameObject player;
	private bool isTouch;
	public float speed=5;
	
	void Start () {
		mCharDir = CharDirection.RIGHT;
		anim = player.GetComponentInChildren<Animator> ();
		isTouch = false;
	}
	
	void Update () {
		if (Input.GetKey (KeyCode.RightArrow)) {
			mCharDir = CharDirection.RIGHT;
			anim.SetBool("allowWalk" , true);
			// Only the horizontal velocity is replaced; keeping y lets gravity and falls continue
			// while walking.
			player.rigidbody.velocity = new Vector3(speed,player.rigidbody.velocity.y,0);
			player.transform.rotation = Quaternion.identity;
		} else if (Input.GetKey (KeyCode.LeftArrow)) {
			mCharDir = CharDirection.LEFT;
			anim.SetBool("allowWalk",true);
			player.rigidbody.velocity=new Vector3(-speed,player.rigidbody.velocity.y,0);
			player.transform.rotation = new Quaternion(0,180,0,0);
			} else if (Input.GetKeyUp (KeyCode.RightArrow) || Input.GetKeyUp (KeyCode.LeftArrow)) {
			anim.SetBool("allowWalk",false);
		}
		// Set only by presses on this object, so the branch is chosen by this object's own name,
		// as when the component sits on an arrow button.
		if (isTouch) {
			print("==== on mouse down=====");
			if(transform.name == "BtnRightArrow"){
				print ("==== button right=====");
				mCharDir = CharDirection.RIGHT;
				anim.SetBool ("allowWalk" , true);
				player.rigidbody.velocity = new Vector3 (speed,player.rigidbody.velocity.y ,0);
				player.transform.rotation = Quaternion.identity;
			}
			if(transform.name == "BtnLeftArrow"){
				mCharDir = CharDirection.LEFT;
				print ("==== button left=====");
				anim.SetBool ("allowWalk" , true);
				player.rigidbody.velocity = new Vector3 (-speed,player.rigidbody.velocity.y ,0);
				player.transform.rotation = new Quaternion(0,180,0,0);
			}
		}
	}
	void OnMouseDown() {
		this.isTouch = true;
	}
	void OnMouseUp() {
		this.isTouch = false;
		anim.SetBool("allowWalk",false);
	}
}
