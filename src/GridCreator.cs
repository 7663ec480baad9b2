/*
 * Spawns a 17 by 29 brick grid named brick_row_col, with row 0 on top. Example: i=-16, j=0 gives
 * brick_16_0 at (-14, -8).
 */
using UnityEngine;

public class GridCreator : MonoBehaviour {

	public GameObject brickPrefab;
	// Use this for initialization
	void Start () {
		
		for(int i = -16; i < 1; i++)
		{
			for(int j = 0 ; j < 29; j++)
			{
				GameObject brick_obj = (GameObject)Instantiate(brickPrefab, new Vector3(j - 14, i+8, 0 ), Quaternion.identity);
				brick_obj.transform.name = "brick_"+(-i)+"_"+ j; 
				brick_obj.GetComponent<BrickInfo>().brickRowId = -i; 
				brick_obj.GetComponent<BrickInfo>().brickColumnId = j; 
			}
		}
	}
}
