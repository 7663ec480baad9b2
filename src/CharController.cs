using UnityEngine;

/// <summary>
/// Values are compared by Raycast to decide which side brick to remove.
/// </summary>
public enum CharDirection
{
	RIGHT = 0,
	LEFT =1
};

public class CharController_old : MonoBehaviour {


}
