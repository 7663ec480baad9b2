/*
 * Maps a clicked level button's name, Level1 to Level8, to a number, stores it in the static
 * levelSelected and loads the scene Level_ plus that number.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

public static int levelSelected;	

	void OnMouseUp()
	{
		if(transform.name == "Level1")
		{
			levelSelected = 1;
		}
		else if(transform.name == "Level2")
		{
			levelSelected = 2;
		}
		else if(transform.name == "Level3")
		{
			levelSelected = 3;
		}
		else if(transform.name == "Level4")
		{
			levelSelected = 4;
		}
		else if(transform.name == "Level5")
		{
			levelSelected = 5;
		}
		else if(transform.name == "Level6")
		{
			levelSelected = 6;
		}
		else if(transform.name == "Level7")
		{
			levelSelected = 7;
		}
		else if(transform.name == "Level8")
		{
			levelSelected = 8;
		}
		else {
			// Any other name falls back to level 1.
			levelSelected = 1;
		}
		Application.LoadLevel("Level_"+ levelSelected);
	}
}
