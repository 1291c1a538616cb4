// Shared test helpers: the server stand-in (started once, in-process), a fresh device folder per test,
// the player's actions through the example's commands, and what the game showed, saved or sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using System.Threading;
using Cross.Android;
using Cross.Android.Ad;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected const BindingFlags Any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	static readonly string dataFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".json");
	static readonly Type server = Assembly.Load("Server").GetType("Server");
	protected static readonly string Url = StartServer();
	protected readonly string Device = Directory.CreateTempSubdirectory("game-test-").FullName;

	static GameTest()
	{
		Scenes.Register();
		AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(dataFile);
	}

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_DEVICE_DIR", Device);
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", Url);
		WriteData(File.ReadAllText(Source("../stubs/Server/data.json")));
		Relaunch();
	}

	public void Dispose()
	{
		try { Directory.Delete(Device, true); } catch (IOException) { }
	}

	static string Source(string relative, [CallerFilePath] string here = null) => Path.Combine(Path.GetDirectoryName(here), relative);

	static string StartServer()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		MethodInfo main = server.GetMethod("Main", Any);
		object[] args = { new[] { port.ToString(), dataFile } };
		new Thread(() => main.Invoke(null, args)) { IsBackground = true }.Start();
		string url = "http://127.0.0.1:" + port;
		using (var http = new HttpClient())
			for (int i = 0; i < 100; i++)
			{
				try { http.GetAsync(url + "/").Wait(); return url; }
				catch (AggregateException) { Thread.Sleep(100); }
			}
		throw new InvalidOperationException("the server stand-in did not answer");
	}

	/// <summary>A new start of the app on the same device: the engine reset and the game's statics that outlive it.</summary>
	protected static void Relaunch()
	{
		EngineHost.Reset();
		foreach (Type t in new[] { typeof(MainManager), typeof(SoundManager), typeof(PlayerStatusManager) }) SetStatic(t, "created", false);
		SetStatic(typeof(AdManager), "AdTable", null);
		SetStatic(typeof(AdManager), "oldAdTable", null);
		SetStatic(typeof(Global), "registerTheme", null);
		SetStatic(typeof(UserData), "externalStorageDirectory", null);
		MainManagerC.UnityAdsJudge = 0;
		GooglePlayGamesManager.googlePlaySignIn = false;
		Commands.Quitting = false;
	}

	protected static void SetStatic(Type t, string name, object value) => Set(t, null, name, value);

	protected static void Set(Type t, object target, string name, object value)
	{
		FieldInfo f = t.GetField(name, Any);
		if (f != null) f.SetValue(target, value);
		else t.GetProperty(name, Any).SetValue(target, value);
	}

	protected static T Get<T>(object target, string name) => (T)target.GetType().GetField(name, Any).GetValue(target);

	/// <summary>Replaces one part of the server's data file (main, adTable, dialogs).</summary>
	protected static void ServerData(string key, string json)
	{
		JsonNode data = JsonNode.Parse(File.ReadAllText(dataFile), null, new System.Text.Json.JsonDocumentOptions { CommentHandling = System.Text.Json.JsonCommentHandling.Skip });
		data[key] = JsonNode.Parse(json);
		WriteData(data.ToJsonString());
	}

	// Swapped in whole by a rename, so a request the server is still reading from the last test is never in the way.
	static void WriteData(string text)
	{
		File.WriteAllText(dataFile + ".new", text);
		File.Move(dataFile + ".new", dataFile, true);
	}

	/// <summary>What the server stand-in received for one path (after /rest/), as "key=value&..." lines.</summary>
	protected static List<string> Sent(string path) =>
		((List<string>)server.GetField("sent", Any).GetValue(null)).ToArray().Where(s => s.StartsWith(path + " ")).Select(s => s.Substring(path.Length + 1)).ToList();

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines) Commands.Execute(line);
	}

	/// <summary>Starts the app at the title and lets it settle (register, ad table, time).</summary>
	protected static void Launch()
	{
		EngineHost.LoadScene(0);
		Do("wait 0.5");
	}

	protected static MainManager Main => MainManager.mainManager;
	protected static MyGameManager Game => MyGameManager.gameManager;
	protected static string Scene => Application.loadedLevelName;

	/// <summary>Opens the game scene directly, as the menus do, before its first frame.</summary>
	protected static void OpenGame(int mode, int stage)
	{
		Main.nowMode = mode;
		if (mode == 0) Main.nowStageNum = stage;
		else Main.arcadeStageNum = stage;
		EngineHost.LoadScene(2);
	}

	protected static bool Until(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++) Commands.Step();
		return done();
	}

	/// <summary>A scene object by name, or by "Parent/Name" (any depth).</summary>
	protected static GameObject Find(string path)
	{
		string[] p = path.Split('/');
		return EngineHost.Objects.FirstOrDefault(g => Named(g.transform, p, p.Length - 1));
	}

	static bool Named(Transform t, string[] p, int i) => t && t.name == p[i] && (i == 0 || Named(t.parent, p, i - 1));

	protected static T Find<T>(string path) where T : Component
	{
		string[] p = path.Split('/');
		return EngineHost.Objects.Where(g => Named(g.transform, p, p.Length - 1)).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}
	protected static string Shown(string path) => Find<Text>(path).text;
	protected static bool Active(string path) => Find(path) is GameObject g && g.activeInHierarchy;
	protected static List<string> Rec(string kind) =>
		EngineHost.Records.Where(r => r.StartsWith(kind + ": ")).Select(r => r.Substring(kind.Length + 2)).ToList();

	protected static string[][] StageLines() => UnityEngine.Object.FindObjectOfType<StageData>().stageData;

	/// <summary>Tube names of the game scene in the order they lie along the course.</summary>
	protected static List<string> Tubes() =>
		EngineHost.Objects.Where(g => g.activeInHierarchy && g.GetComponent<Tube>()).OrderBy(g => g.transform.position.z).Select(g => g.name).ToList();
}
