// Stand-in for the iTween path component (iTweenPath) in the form this game's bots read it
// (XEntityAiValues): a path placed in a map, with its name, the team it is for and its nodes in
// world space. Enabled paths can be looked up by name and team.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public TypeDefine.TEAM team;
	public List<Vector3> nodes = new List<Vector3>();

	static readonly List<iTweenPath> paths = new List<iTweenPath>();

	void OnEnable()
	{
		paths.Add(this);
	}

	void OnDisable()
	{
		paths.Remove(this);
	}

	/// <summary>The nodes of the enabled path with this name for this team, or null when there is none.</summary>
	public static List<Vector3> GetPathList(string requestedName, TypeDefine.TEAM team)
	{
		for (int i = 0; i < paths.Count; i++)
		{
			if (paths[i].pathName == requestedName && paths[i].team == team)
				return paths[i].nodes;
		}
		return null;
	}
}
