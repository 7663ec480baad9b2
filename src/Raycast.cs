/*
 * Each frame casts short rays left, right and down from the hero. When something is underneath and
 * DestroyBrick has raised its flag, removes the brick beside it in the facing direction. Being
 * walled in on all three sides schedules a fail check, which shows the failed screen unless
 * touching the door has already marked the level complete.
 */
using UnityEngine;

public class Raycast : MonoBehaviour {

	float raycastLength = 0.75f;
	bool hitleft, hitright, hitdown;
	RaycastHit left, right, down;
	bool isLevelComplete;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
			if(Physics.Raycast(transform.position, Vector3.left, out left, raycastLength))
			{
				print("detect left ");
				hitleft = true;
			}
			else
			hitleft = false;
			
			if(Physics.Raycast(transform.position, Vector3.right, out right, raycastLength))
			{
				print("detect right ");
				hitright = true;
			}
			else
			hitright = false;
			
			if(Physics.Raycast(transform.position, - Vector3.up, out down, raycastLength))
			{
				print("detect down ");
				
				hitdown = true;
				
				GameObject brickHit = down.collider.gameObject;
	
				if(DestroyBrick.isDestroy)
				{
					
					// Consumes the flag so one request removes at most one brick.
					DestroyBrick.isDestroy = false;
					
					print("down x = "+down.transform.position.x);
				
					int y = brickHit.GetComponent<BrickInfo>().brickRowId;
					int x = brickHit.GetComponent<BrickInfo>().brickColumnId;

					print("x = "+x + "  y = " + y);						

					if(CharController.mCharDir == CharDirection.RIGHT)
					{
						// Rows grow downward, so y-1 is the row above. Example: standing on
						// brick_10_5 facing right, brick_10_6 is removed only if brick_9_6 is
						// absent.
						GameObject brickAboveRight = GameObject.Find("brick_"+(y-1)+"_"+ (x+1));
						if(brickAboveRight == null)
						{
						print(" rotation 0");
						
						Destroy(GameObject.Find("brick_"+y+"_"+ (x+1)));
						}
					}
					else if(CharController.mCharDir == CharDirection.LEFT)
					{	
					
						GameObject brickAboveLeft = GameObject.Find("brick_"+(y-1)+"_"+ (x-1));
					
						if(brickAboveLeft == null)
						{
						print(" rotation 180");
						Destroy(GameObject.Find("brick_"+y+"_"+ (x-1)));
						}
					
					}
					
					}
			}
			else
			hitdown = false;


	Debug.DrawRay(transform.position, Vector3.left* raycastLength );
	Debug.DrawRay(transform.position, Vector3.right * raycastLength );
	Debug.DrawRay(transform.position, Vector3.down * raycastLength );
	
	if(hitleft && hitright && hitdown)
	{
		// Called again on every frame the hero stays boxed in; each call queues another check one
		// second later.
		Invoke("isLevelCompleteCheck", 1F);
	}
	
	}
		void OnTriggerEnter (Collider mCollider)
		{
			 if(mCollider.gameObject.name == "Door")
			 {
			 	isLevelComplete=true;
print("=== Level Complete=====");
				GameObject obj = GameObject.Find("Level complete scene");
				
				// Moves the panel to the view origin, keeping its z.
				obj.transform.position = new Vector3(0,0,obj.transform.position.z);
			 }
		}
		
		void isLevelCompleteCheck()
		{
			if(!isLevelComplete)
				{
print("===== Game Over ======= ");
				GameObject obj = GameObject.Find("Level failed scene");
				
				obj.transform.position = new Vector3(0,0,obj.transform.position.z);
 
				}
		}
}
