/*
 * Hides the door at start; when the Hero enters this trigger, removes this object, shows the door
 * and destroys one per-level brick by its grid name.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour {

	GameObject door;
	// Use this for initialization
	void Start () {
		// Found while still active, since GameObject.Find does not return inactive objects.
		door = GameObject.Find("Door");
		door.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter( Collider other)
	{
		if(other.gameObject.name == "Hero")
		{
			// Destroy takes effect after the current frame, so the rest of this method still runs.
			Destroy(gameObject);
			door.SetActive(true);

			if(Application.loadedLevelName == "Level_1")
			{
				Destroy(GameObject.Find("brick_10_14"));
			}
			else if(Application.loadedLevelName == "Level_2")
			{
				Destroy(GameObject.Find("brick_15_14"));
			}
			else if(Application.loadedLevelName == "Level_3")
			{
				Destroy(GameObject.Find("brick_14_14"));
			}
			else if(Application.loadedLevelName == "Level_4")
			{
				Destroy(GameObject.Find("brick_15_14"));
			}
			else if(Application.loadedLevelName == "Level_5")
			{
				Destroy(GameObject.Find("brick_15_14"));
			}
			else if(Application.loadedLevelName == "Level_6")
			{
				Destroy(GameObject.Find("brick_15_19"));
			}
			else if(Application.loadedLevelName == "Level_7")
			{
				Destroy(GameObject.Find("brick_14_14"));
			}
			
		}
	}

	void OnTriggerExit()
	{
	
	}
	
	void OnMouseDown()
	{
	
	}

}
