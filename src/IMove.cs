/*
 * Moves this object around a loop of three target objects while BirdScript.BirdMovement is true:
 * position1, then position2, then position3, and back to position1. Each frame it turns smoothly
 * toward the current target and steps toward it at speed units per second. The P1 to P3 flags
 * record which target is current, and reaching a target's square on the x–z plane switches to the
 * next one.
 */
using UnityEngine;

public class IMove : MonoBehaviour {
	
	
	public GameObject position1;
	public GameObject position2;
	public GameObject position3;
	
	
	/// <summary>
	/// Units per second passed to MoveTowards, which stops exactly at the target and never
	/// overshoots it.
	/// </summary>
	public int speed = 50;
		
	/// <summary>
	/// Start sets P1, and each arrival check sets exactly one of the three flags, so these flags
	/// hold the current-target state.
	/// </summary>
	private bool P1;
	private bool P2;
	private bool P3;
	
    void Start ()
    {
		P1 = true;
    }

    void Update ()
    {
		if(BirdScript.BirdMovement)
		{
			if(P1)
			{
				// Only the first leg also snaps the facing with LookAt. The Slerp below therefore
				// starts from a rotation that already faces position1, and that turn is immediate.
				transform.LookAt(position1.transform);

				var relativePos = position1.transform.position - transform.position;
				var rotation1 = Quaternion.LookRotation(relativePos, Vector3.up);
				// Slerp by deltaTime * 2 covers a fraction of the remaining angle each frame, so
				// the turn eases in rather than finishing at a fixed time.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation1, Time.deltaTime * 2f);

				transform.position = Vector3.MoveTowards(transform.position, position1.transform.position, Time.deltaTime * speed);

			}
			else
			if(P2)
			{
				var relativePos = position2.transform.position - transform.position;
				var rotation2 = Quaternion.LookRotation(relativePos, Vector3.up);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation2, Time.deltaTime * 2f);
				transform.position = Vector3.MoveTowards(transform.position, position2.transform.position, Time.deltaTime * speed);
			
			}
			else
			if(P3)
			{
				var relativePos = position3.transform.position - transform.position;
				var rotation3 = Quaternion.LookRotation(relativePos, Vector3.up);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation3, Time.deltaTime * 2f);
				transform.position = Vector3.MoveTowards(transform.position, position3.transform.position, Time.deltaTime * speed);
			
			}
			
			
			// Arrival means being within 3 units of the target on both x and z, a 6 by 6 square,
			// and height is ignored. The three checks are independent, so if two targets both
			// match, the later check in code order sets the state.
			if(transform.position.x <= position1.transform.position.x + 3
			   && transform.position.x >= position1.transform.position.x - 3
			   && transform.position.z <= position1.transform.position.z + 3
			   && transform.position.z >= position1.transform.position.z - 3)
			{
				P2 = true;
				P1 = false;
				P3 = false;
			}
			if(transform.position.x <= position2.transform.position.x + 3
			   	&& transform.position.x >= position2.transform.position.x - 3
			   	&& transform.position.z <= position2.transform.position.z + 3
			   	&& transform.position.z >= position2.transform.position.z - 3)
			{
				P2 = false;
				P1 = false;
				P3 = true;
			}
			if(transform.position.x <= position3.transform.position.x + 3
				   && transform.position.x >= position3.transform.position.x - 3
				   && transform.position.z <= position3.transform.position.z + 3
				   && transform.position.z >= position3.transform.position.z - 3)
			{
				// Reaching position3 closes the loop by sending the object back toward position1.
				P2 = false;
				P1 = true;
				P3 = false;
			}

	    }
	}
}
