// The main scene of the game as Unity would load it: XMain and the managers that the code reaches
// through Instance or FindObjectOfType, XSceneManager with one scene entry per eSceneType holding
// that scene's X*Scene component, and blank placeholders in the serialized reference fields.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MainScene
{
	static readonly Dictionary<eSceneType, string> Scenes = new Dictionary<eSceneType, string>
	{
		{ eSceneType.Login, "XSceneLogin" },
		{ eSceneType.Ingame, "XSceneIngame" },
		{ eSceneType.Lobby, "XSceneLobby" },
		{ eSceneType.Inventory, "XSceneInventory" },
		{ eSceneType.Matching, "XSceneMatching" },
		{ eSceneType.Wating, "XSceneWaitingRoom" },
		{ eSceneType.BoxOpen, "XSceneBoxOpen" },
	};

	public static GameObject Build(string serverName, string serverIp, ushort serverPort, eFILE_ACCESS fileAccess)
	{
		var root = new GameObject("Main");
		root.SetActive(false);

		var camera = Child(root, "MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		var main = Child(root, "XMain");
		Fill(main.AddComponent<XMain>());
		Fill(main.AddComponent<XUpdateManager>()).eFileAccess = fileAccess;
		Fill(main.AddComponent<XTableManager>());
		Fill(main.AddComponent<XSoundManager>());

		var network = Child(root, "Network");
		Fill(network.AddComponent<NetModule>());
		BSM_NetClient client = Fill(network.AddComponent<BSM_NetClient>());
		client.m_ServerInfos = new[] { new BSM_NetClient.ServerInfo { ServerName = serverName, Ip = serverIp, Port = serverPort } };

		Fill(Child(root, "UIRoot").AddComponent<XUIManager>());

		XSceneManager scenes = Child(root, "XSceneManager").AddComponent<XSceneManager>();
		var entries = new List<XSceneObject>();
		foreach (KeyValuePair<eSceneType, string> scene in Scenes)
			entries.Add(new XSceneObject { sceneType = scene.Key, sceneObject = Resources.Load<GameObject>(scene.Value) });
		scenes.SceneObject = entries.ToArray();

		root.SetActive(true);
		return root;
	}

	static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	static T Fill<T>(T component) where T : Component
	{
		Resources.FillPlaceholders(component);
		return component;
	}
}
