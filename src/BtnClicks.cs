/*
 * Handles clicks on menu buttons, picking the action from the clicked object's name: back, home,
 * next level or replay. One script can sit on every such button.
 */
using UnityEngine;

public class BtnClicks : MonoBehaviour {

	void OnMouseUp ()
	{
		if(transform.name == "BtnBack")
		{
			Application.LoadLevel("LevelSelection");
		}
		else if(transform.name == "home")
		{
			Application.LoadLevel("Home_Scene");
		}
		else if(transform.name == "next")
		{
			if(Application.loadedLevelName == "Level_1")
			{
				Application.LoadLevel("Level_2");
			}
			else if(Application.loadedLevelName == "Level_2")
			{
				Application.LoadLevel("Level_3");
			}
			else if(Application.loadedLevelName == "Level_3")
			{
				Application.LoadLevel("Level_4");
			}
			else if(Application.loadedLevelName == "Level_4")
			{
				Application.LoadLevel("Level_5");
			}
			else if(Application.loadedLevelName == "Level_5")
			{
				Application.LoadLevel("Level_6");
			}
			else if(Application.loadedLevelName == "Level_6")
			{
				Application.LoadLevel("Level_7");
			}
			else if(Application.loadedLevelName == "Level_7")
			{
				Application.LoadLevel("Home_Scene");
			}
		}
		else if(transform.name == "replay")
		{
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
