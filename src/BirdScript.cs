using UnityEngine;

/// <summary>
/// The bird's own script. BirdMovement is read by IMove, which flies the bird only while it is true.
/// </summary>
public class BirdScript : MonoBehaviour {
	public static bool BirdMovement;

	void Start ()
	{
		BirdMovement = true;
	}
}
