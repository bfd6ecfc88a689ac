/*
 * Moves this object's Rigidbody2D left at mSpeed from Start; MoveStop zeroes the velocity and
 * MoveStart restores it.
 */
using UnityEngine;

public class Bord : MonoBehaviour 
{
	public float mSpeed = 1.0f;

	public void Start()
	{
		MoveStart();
	}
	
	public void MoveStart()
	{
		GetComponent<Rigidbody2D>().velocity = -Vector2.right*mSpeed;
	}

	public void MoveStop()
	{
		Vector2 v = new Vector2(0,0);
		GetComponent<Rigidbody2D>().velocity = v;
	}
}
