// Stand-in for Unity's Time, Input, Screen, Debug, PlayerPrefs and Application (an Android player whose
// storage is the folder named by GAME_DEVICE_DIR).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal const float fixedDeltaTime = 0.02f;
		internal static bool inFixed;
		public static float time { get; internal set; }
		/// <summary>
		/// Outside fixed steps this is always 1/60, unlike Unity, which reports the measured time
		/// of the last frame.
		/// </summary>
		public static float deltaTime => inFixed ? fixedDeltaTime : 1f / 60f;
		/// <summary>
		/// This equals game time here, unlike Unity, where it reads the real clock since startup.
		/// </summary>
		public static float realtimeSinceStartup => time;
	}

	public static class Input
	{
		internal static bool nextDown;
		static bool down, wasDown;
		internal static void NextFrame() { wasDown = down; down = nextDown; }
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only the left button (0) is tracked, and any other button gives false, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down && !wasDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && !down && wasDown;
	}

	public static class Screen
	{
		/// <summary>
		/// This is a fixed portrait size, unlike Unity, which reports the device's real screen.
		/// </summary>
		public static int width => 1080;
		public static int height => 1920;
	}

	public static class Debug
	{
		public static void Log(object message) => EngineHost.Record("log", message?.ToString() ?? "Null");
		public static void LogWarning(object message) => EngineHost.Record("log", "Warning: " + message);
		internal static void LogError(object message) => EngineHost.Record("log", "Error: " + message);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath => Path.Combine(Application.DeviceDir, "PlayerPrefs.json");
		static Dictionary<string, string> Values { get { if (values == null) Load(); return values; } }

		internal static void Load() =>
			values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();

		public static void Save()
		{
			Directory.CreateDirectory(Application.DeviceDir);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		static string Get(string key, char type) => Values.TryGetValue(key, out var v) && v[0] == type ? v.Substring(1) : null;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string v ? int.Parse(v) : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = "i" + value;
		public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
		public static void SetString(string key, string value) => Values[key] = "s" + value;
	}

	public static class SystemInfo
	{
		/// <summary>A fixed id, made once and kept in the device folder.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				var path = Path.Combine(Application.DeviceDir, "device-id");
				if (!File.Exists(path))
				{
					Directory.CreateDirectory(Application.DeviceDir);
					File.WriteAllText(path, Guid.NewGuid().ToString("N"));
				}
				return File.ReadAllText(path).Trim();
			}
		}
		/// <summary>
		/// This is a fixed string, unlike Unity, which gives the device's model.
		/// </summary>
		public static string deviceModel => "Stand-in Device";
	}

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		internal const string package = "com.example.game";
		internal static string DeviceDir => Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DEVICE_DIR") is string d && d != "" ? d : "device");
		internal static string ExternalStorage => Path.Combine(DeviceDir, "sdcard");

		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string persistentDataPath
		{
			get
			{
				var p = Path.Combine(ExternalStorage, "Android", "data", package, "files");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static void LoadLevel(int index) => Runtime.LoadLevel(index);
		public static string loadedLevelName => Runtime.scenes.TryGetValue(Runtime.loadedLevel, out var s) ? s.name : "";

		/// <summary>
		/// This is a fixed value, unlike Unity, which gives the version set for the build.
		/// </summary>
		public static string version => "1.0";
		public static string identifier => package;
		/// <summary>Recorded as "quit"; the host decides whether to stop.</summary>
		public static void Quit() => EngineHost.Record("quit", "Application.Quit");

		/// <summary>
		/// The URL is only recorded as a "url" line and nothing is opened, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) => EngineHost.Record("url", url);

		/// <summary>No renderer: writes a blank PNG of the screen's size.</summary>
		public static void CaptureScreenshot(string filename)
		{
			var path = Path.Combine(persistentDataPath, filename);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, Png.Blank(Screen.width, Screen.height));
			EngineHost.Record("screenshot", path);
		}
	}

	static class Png
	{
		internal static byte[] Blank(int width, int height)
		{
			var raw = new byte[(width * 3 + 1) * height];
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Fastest)) zs.Write(raw, 0, raw.Length);
			var ihdr = new byte[13];
			Be(ihdr, 0, width); Be(ihdr, 4, height);
			ihdr[8] = 8; ihdr[9] = 2;
			var o = new MemoryStream();
			o.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(o, "IHDR", ihdr); Chunk(o, "IDAT", z.ToArray()); Chunk(o, "IEND", new byte[0]);
			return o.ToArray();
		}

		internal static (int w, int h) Size(byte[] png) => png.Length >= 24 ? (Be(png, 16), Be(png, 20)) : (0, 0);

		static int Be(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
		static void Be(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			Be(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			var body = head.Skip(4).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (var b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			var tail = new byte[4];
			Be(tail, 0, (int)~crc);
			s.Write(head, 0, 8); s.Write(data, 0, data.Length); s.Write(tail, 0, 4);
		}
	}
}
