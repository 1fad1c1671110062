/*
 * Value-type bundle of two ints and seven floats with no behaviour, copied on assignment.
 */
using UnityEngine;

public struct SpiralSettings
{
	public int numArms;
	public int numPPA;
	public float partSep;
	public float turnDist;
	public float vertDist;
	public float originOffset;
	public float turnSpeed;
	public float fade;
	public float size;
}
