// Stand-in of the game's web server (the hosts in src/Cross/Url.cs, RankingService and RewardFirstThrow):
// answers on 127.0.0.1 each path the game calls, matched by the part after "/rest/", keeps its state in
// memory and prints one line per request. Main settings, ad table and dialogs come from data.json.
// Start: dotnet run --project stubs/Server -- [port, default 8080] [data file, default data.json beside this file]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Web;

static class Server {
	class Row {
		public string generateId, countryCode, userName;
		public int score, daily, count, int01, int02, int03;
		public DateTime dateTime;
	}

	static readonly Dictionary<string, int> users = new Dictionary<string, int>();
	static readonly Dictionary<string, Row> ranking = new Dictionary<string, Row>();
	static readonly List<string> sent = new List<string>();
	static string dataPath;

	static void Main(string[] args) {
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		dataPath = args.Length > 1 ? args[1] : Path.Combine(Path.GetDirectoryName(SourceFile()), "data.json");
		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("server on http://127.0.0.1:" + port + "/, data " + dataPath);
		var options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		while (true) {
			var context = listener.GetContext();
			var request = context.Request;
			var fields = HttpUtility.ParseQueryString(request.Url.Query);
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
				fields.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
			string path = request.Url.AbsolutePath;
			Console.WriteLine(path + string.Concat(fields.AllKeys.Select(k => " " + k + "=" + fields[k])));
			Console.Out.Flush();
			int rest = path.IndexOf("/rest/");
			JsonNode answer;
			int status;
			try {
				answer = Answer(rest < 0 ? path : path.Substring(rest + 6), fields);
				status = answer == null ? 404 : 200;
			}
			catch (Exception e) {
				Console.WriteLine("  error: " + e.Message);
				answer = null;
				status = 500;
			}
			byte[] body = Encoding.UTF8.GetBytes(answer == null ? "" : answer.ToJsonString(options));
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	static string SourceFile([CallerFilePath] string path = null) {
		return path;
	}

	static JsonNode Answer(string name, NameValueCollection f) {
		string id = f["generateId"] ?? f["generate_id"];
		switch (name) {
			case "user/register":
				id = Guid.NewGuid().ToString("N");
				users[id] = users.Count + 1;
				return new JsonObject { ["generateId"] = id, ["userId"] = users[id] };
			case "user/login":
				if (id == null || !users.ContainsKey(id)) return new JsonObject();
				return new JsonObject { ["generateId"] = id, ["userId"] = users[id] };
			case "history/updateUserDailyHistory":
			case "history/insertCommonHistory":
			case "referrer/registerGenerateId":
			case "loadHistoryCommon/replaceLoadHistoryCommon":
			case "user/insert_install_info":
				sent.Add(name + " " + string.Join("&", f.AllKeys.Select(k => k + "=" + f[k])));
				return new JsonObject { ["status"] = true };
			case "main/loadServerTime":
				return new JsonObject { ["dateTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
			case "main/loadMain":
				return new JsonObject { ["data"] = Data("main") };
			case "ad/loadAdTable":
				return new JsonObject { ["list"] = Data("adTable"), ["status"] = true, ["eof"] = true };
			case "dialog/loadDialog":
				return new JsonObject { ["list"] = Data("dialogs") };
			case "ranking/replaceRanking": {
				var r = Ranked(id);
				r.countryCode = f["country_code"] ?? r.countryCode;
				r.userName = f["user_name"] ?? r.userName;
				r.score = Int(f["score"], r.score);
				r.daily = Int(f["daily"], r.daily);
				r.count = Int(f["total"], r.count);
				r.int01 = Int(f["int01"], r.int01);
				r.int02 = Int(f["int02"], r.int02);
				r.int03 = Int(f["int03"], r.int03);
				return new JsonObject { ["status"] = true };
			}
			case "ranking/updateScore":
				Ranked(id).score = Int(f["score"], 0);
				return new JsonObject { ["status"] = true };
			case "ranking/updateTotal":
				Ranked(id).count = Int(f["total"], 0);
				return new JsonObject { ["status"] = true };
			case "ranking/updateRankingName":
				Ranked(id).userName = f["userName"];
				return new JsonObject { ["status"] = true };
			case "ranking/loadRankingHigh":
				return List(r => r.score, f["id"]);
			case "ranking/loadRankingTotal":
				return List(r => r.count, f["id"]);
			case "ranking/loadRankingInt01":
				return List(r => r.int01, f["id"]);
		}
		return null;
	}

	static JsonNode Data(string key) {
		var skip = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };
		return JsonNode.Parse(File.ReadAllText(dataPath), null, skip)[key]?.DeepClone();
	}

	static int Int(string s, int old) {
		int v;
		return int.TryParse(s, out v) ? v : old;
	}

	static Row Ranked(string id) {
		Row r;
		if (!ranking.TryGetValue(id ?? "", out r))
			ranking[id ?? ""] = r = new Row { generateId = id };
		r.dateTime = DateTime.Now;
		return r;
	}

	// "id" lists zero-based places joined by "_" ("0_2" = 1st and 3rd); empty = the whole ranking.
	static JsonNode List(Func<Row, int> key, string ids) {
		var sorted = ranking.Values.OrderByDescending(key).ThenBy(r => r.dateTime).ToList();
		var rows = string.IsNullOrEmpty(ids) ? sorted
			: ids.Split('_').Select(s => Int(s, -1)).Where(i => i >= 0 && i < sorted.Count).Select(i => sorted[i]).ToList();
		var list = new JsonArray();
		foreach (var r in rows) {
			int userId;
			list.Add(new JsonObject {
				["generateId"] = r.generateId,
				["publicId"] = users.TryGetValue(r.generateId ?? "", out userId) ? userId.ToString() : null,
				["countryCode"] = r.countryCode,
				["userName"] = r.userName,
				["score"] = r.score,
				["daily"] = r.daily,
				["count"] = r.count,
				["int01"] = r.int01,
				["int02"] = r.int02,
				["int03"] = r.int03,
				["dateTime"] = r.dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff"),
			});
		}
		return new JsonObject { ["list"] = list, ["status"] = true, ["eof"] = true };
	}
}
