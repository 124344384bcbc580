/*
 * Serializable records: Data stores wheel ground and rpm values, velocity, fork rotation and bike
 * pose, and DataCam stores a camera position and rotation.
 */
using UnityEngine;
using System;

[Serializable]
public class Data
{
	public int trigger;
	
	public int WheelFGround;
	public int WheelRGround;
	
	public float WheelFrpm; 
	public float WheelRrpm;
	public Vector3 velocity;
	
	public int ride;
	public float forkRotZ;
	
	public Vector3 bikePos;
	public Vector3 bikeRot;	
}

[Serializable]
public class DataCam
{
	public Vector3 pos;
	public Vector3 rot;
}
