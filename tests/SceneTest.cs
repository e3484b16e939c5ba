using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no scene, no saved settings, nothing paid, and the Parse server down.
/// </summary>
public abstract class SceneTest : IDisposable
{
	private TextWriter console = Console.Out;
	protected StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Billing.Clear();
		Environment.SetEnvironmentVariable("WWW_HOST", "http://127.0.0.1:" + FreePort());
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>
	/// Builds the scene as the start does, and runs its first frames.
	/// </summary>
	protected static void Start()
	{
		GameScene.Build();
		Engine.Run(0.25f);
	}

	protected static void Press(string line)
	{
		Program.Command(line.Split(' '));
	}

	protected static T Get<T>(string name)
	{
		return Engine.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Caches today, as a first run would, the shipped AdMediation row with the edit made.
	/// </summary>
	protected static void CacheAdMediation(Action<JsonNode> edit)
	{
		JsonNode row = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "parse-data.json")))["AdMediation"][0];
		edit(row);
		PlayerPrefs.SetString("adslTime", DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetString("AdServerResponse", new JsonObject { ["results"] = new JsonArray(row.DeepClone()) }.ToJsonString());
	}
}
