/*
 * On click, builds a text table of brick positions for rows 0 to 10 and columns 0 to 16, one brace
 * pair per cell, and prints it.
 */
using UnityEngine;

public class LevelArrayCreator : MonoBehaviour {

	public static string arrayString;

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown()
	{
		recognizeGameObjectByName();
	}

	void recognizeGameObjectByName()
	{
		arrayString = string.Empty;
		for(int i = 0; i < 11; i++)
		{
			arrayString += "{";
			for(int j = 0; j < 17; j++)
			{
				arrayString += "{";
				GameObject brick = GameObject.Find("brick_"+i+"_"+j);
				
				if(brick != null)
				{

					arrayString += brick.transform.position.x +", "+brick.transform.position.y;
				}
				else
				{
					// Absent bricks are written as 30, 30.
					arrayString += "30, 30";
				}
				arrayString +="}, ";
				
			}
			arrayString += "},\n";
		}
		print(arrayString);
	}
}
