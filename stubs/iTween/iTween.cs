// Stand-in for the iTween animation library's path helpers (iTween.PathControlPointGenerator,
// Interp, DrawPath), as XObserver uses them for the observer camera's path: a Catmull-Rom spline
// through the given points. Drawing the path is an editor gizmo, so DrawPath draws nothing here.
using UnityEngine;

public class iTween
{
	/// <summary>
	/// The path with one extra control point before the first and after the last, each continuing
	/// the end segment's direction, so a spline can run through every point of the path.
	/// </summary>
	public static Vector3[] PathControlPointGenerator(Vector3[] path)
	{
		int n = path.Length;
		Vector3[] pts = new Vector3[n + 2];
		for (int i = 0; i < n; i++)
			pts[i + 1] = path[i];
		pts[0] = pts[1] + (pts[1] - pts[2]);
		pts[n + 1] = pts[n] + (pts[n] - pts[n - 1]);
		return pts;
	}

	/// <summary>
	/// The point at t (0 to 1) on the Catmull-Rom spline through pts[1] .. pts[Length - 2], the
	/// outer points steering the ends; each section between two path points takes an equal share of t.
	/// </summary>
	public static Vector3 Interp(Vector3[] pts, float t)
	{
		int numSections = pts.Length - 3;
		int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
		float u = t * numSections - currPt;

		Vector3 a = pts[currPt];
		Vector3 b = pts[currPt + 1];
		Vector3 c = pts[currPt + 2];
		Vector3 d = pts[currPt + 3];

		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u)
			+ (2f * a - 5f * b + 4f * c - d) * (u * u)
			+ (-a + c) * u
			+ 2f * b);
	}

	public static void DrawPath(Vector3[] path, Color color)
	{
	}
}
