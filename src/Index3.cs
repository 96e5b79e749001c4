/*
 * Holds a three-part integer index built from vectors, an Index2 or three ints; parts not given
 * become zero.
 */
using UnityEngine;

public class Index3
{
	private int X;
	private int Y;
	private int Z;
					
	public Index3(Vector3 v)
	{
		// The (int) cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
		X = (int)v.x;
		Y = (int)v.y;
		Z = (int)v.z;
	}
	
	public Index3(Vector2 v)
	{
		X = (int)v.x;
		Y = (int)v.y;
		Z = 0;
	}
	
	public Index3(Index2 index2)
	{
		X = index2.GetX();
		Y = index2.GetY();
		Z = 0;
	}
	
	public Index3(int x, int y, int z)
	{
		X = x;
		Y = y;
		Z = z;
	}
	
	public int GetX()
	{
		return X;
	}
	
	public int GetY()
	{
		return Y;
	}

	public int GetZ()
	{
		return Z;
	}

}
