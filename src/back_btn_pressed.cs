/*
 * Makes Escape step back one screen: from a level to LevelSelection, from LevelSelection to
 * Home_Scene, and from Home_Scene it quits the application.
 */
using UnityEngine;

public class back_btn_pressed : MonoBehaviour
{
		public back_btn_pressed ()
		{

		}

		// Use this for initialization
		void Start ()
		{

		}

		// Update is called once per frame
		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape)) {
				
						// Any scene other than these two is treated as a level.
						if (Application.loadedLevelName == "Home_Scene") {
								print ("quit");
								Application.Quit ();
						} else if (Application.loadedLevelName == "LevelSelection"){
								print ("go to Home_Scene");
								Application.LoadLevel ("Home_Scene");
						} 
						else
						{
								print ("go to LevelSelection");
								Application.LoadLevel ("LevelSelection");
						}
				
				}

				
		}
}
