using UnityEngine;

public class AVUtility
{
	/// <summary>
	/// The point at t (0 to 1) of the Bezier curve with these control points, by repeated lerps.
	/// </summary>
	public static Vector3 Bezier(Vector3[] points, float t)
	{
		Vector3[] p = (Vector3[])points.Clone();
		for(int n = p.Length - 1; n > 0; n--)
		{
			for(int i = 0; i < n; i++)
			{
				p[i] = Vector3.Lerp(p[i], p[i + 1], t);
			}
		}
		return p[0];
	}
}
