using UnityEngine;

public class Play : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Any left click on this scene goes to level selection.
		if(Input.GetMouseButtonDown(0))
		{
			Application.LoadLevel("LevelSelection");
		}
	}
}
