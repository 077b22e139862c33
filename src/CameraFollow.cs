/*
 * RenewCameraPosition puts the camera at the player's position plus Distance on one axis, y for
 * "Top" or "Down" and x for any other direction, while the other axes keep their Start values; the
 * direction is read once at Start.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public Transform player;
	public string GameDirection;
	public MainGameSystem System;
	private Transform own;
	private Vector3 cPosition;
	public float Distance;
	
	// Use this for initialization
	void Start () {
		own = transform;
		GameDirection = System.Game_Direction;
		cPosition = own.position;
	}
	
	public void RenewCameraPosition()
	{
		if(GameDirection == "Top" || GameDirection == "Down")
		{
				cPosition.y = player.position.y + Distance;
		}
		
		else
		{
				cPosition.x = player.position.x + Distance;
		}
		own.position = cPosition;
	}
}
