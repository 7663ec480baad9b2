/*
 * Stores the grid row and column GridCreator assigns each spawned brick.
 */
using UnityEngine;

public class BrickInfo : MonoBehaviour {
	public int brickRowId;
	public int brickColumnId;
}
