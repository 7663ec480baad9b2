using UnityEngine;

public class DestroyBrick : MonoBehaviour {

	/// <summary>
	/// Static, so one click anywhere flags the next brick under the hero; Raycast clears it after
	/// use.
	/// </summary>
	public static bool isDestroy;
	// Use this for initialization
	void Start () {
		isDestroy = false;
		print("isDestroy on start = "+isDestroy);
	}
	
	void OnMouseDown()
	{
	isDestroy = true;
		print("isDestroy = "+isDestroy);
	}
	// Update is called once per frame
	void Update () {
		// GetKey is true every frame the key is held, so holding Space keeps re-arming the flag.
		if(Input.GetKey(KeyCode.Space))
		{
			isDestroy = true;
			print("isDestroy = "+isDestroy);
		}
	}
}
