// STAND-IN for the project's web server (portal, upload API, result pages, check results, reference-drawing
// preview), which cannot be had here. One console program on HttpListener, bound to 127.0.0.1:
//   mono WebServer.exe --port 8765 --api-key KEY --account PHONE:PASSWORD --data DIR
// The sign-in part is a plain stand-in: it accepts the one account given on the command line. Everything else
// works on what the client sends: uploads are stored under DIR, result pages and check results are read back
// from them, and DXF plans are read from their own group codes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebServer
{
	internal static class Program
	{
		private const string Api = "/api/standard/api-key/";
		private static string _apiKey, _phone, _password, _data;
		private static readonly HashSet<string> Sessions = new HashSet<string>();

		private static int Main(string[] args)
		{
			var options = new Dictionary<string, string>();
			for (int i = 0; i + 1 < args.Length; i += 2)
				options[args[i].TrimStart('-')] = args[i + 1];
			if (!options.ContainsKey("port") || !options.ContainsKey("api-key") || !options.ContainsKey("account") || !options.ContainsKey("data"))
			{
				Console.Error.WriteLine("usage: WebServer.exe --port PORT --api-key KEY --account PHONE:PASSWORD --data DIR");
				return 2;
			}
			_apiKey = options["api-key"];
			_phone = options["account"].Split(':')[0];
			_password = options["account"].Substring(_phone.Length + 1);
			_data = Path.GetFullPath(options["data"]);
			Directory.CreateDirectory(Path.Combine(_data, "projects"));
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + options["port"] + "/");
			listener.Start();
			Console.WriteLine("Listening on http://127.0.0.1:" + options["port"] + "/");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try { Handle(context); }
				catch (Exception ex)
				{
					try { Reply(context, 500, new JObject { ["detail"] = ex.Message }); }
					catch (Exception) { context.Response.Abort(); }
				}
			}
		}

		private static void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = request.Url.AbsolutePath;
			byte[] body;
			using (var copy = new MemoryStream()) { request.InputStream.CopyTo(copy); body = copy.ToArray(); }
			Console.WriteLine(request.HttpMethod + " " + path);

			if (request.HttpMethod == "POST" && path == "/api/user/login/")
			{
				JObject login = JObject.Parse(Encoding.UTF8.GetString(body));
				if ((string)login["phone_number"] != _phone || (string)login["password"] != _password)
				{
					Reply(context, 400, new JObject { ["detail"] = "شماره همراه یا رمز عبور نادرست است." });
					return;
				}
				string session = Guid.NewGuid().ToString("N");
				lock (Sessions) Sessions.Add(session);
				context.Response.Headers.Add("Set-Cookie", "sessionid=" + session + "; Path=/; HttpOnly");
				Reply(context, 200, new JObject { ["detail"] = "ok" });
				return;
			}
			if (request.HttpMethod == "GET" && path == "/")
			{
				Cookie cookie = request.Cookies["sessionid"];
				bool signedIn;
				lock (Sessions) signedIn = cookie != null && Sessions.Contains(cookie.Value);
				Html(context, "پرتال کنترل پروژه", signedIn ? "<p>وارد شده با شماره " + WebUtility.HtmlEncode(_phone) + "</p>" : "<p>وارد نشده‌اید.</p>");
				return;
			}
			Match page = Regex.Match(path, "^/project/([0-9a-f]+)/$");
			if (request.HttpMethod == "GET" && page.Success)
			{
				ResultPage(context, page.Groups[1].Value);
				return;
			}
			if (!path.StartsWith(Api))
			{
				Reply(context, 404, new JObject { ["detail"] = "Not found." });
				return;
			}
			if (request.Headers["X-API-Key"] != _apiKey)
			{
				Reply(context, 403, new JObject { ["detail"] = "کلید API معتبر نیست." });
				return;
			}
			string route = path.Substring(Api.Length);
			if (request.HttpMethod == "POST" && route == "upload/")
			{
				var form = Multipart(request.ContentType, body);
				if (!form.ContainsKey("file"))
				{
					Reply(context, 400, new JObject { ["detail"] = "فایل ZIP ارسال نشده است." });
					return;
				}
				string id = Guid.NewGuid().ToString("N").Substring(0, 12);
				string dir = Path.Combine(_data, "projects", id);
				Directory.CreateDirectory(dir);
				File.WriteAllBytes(Path.Combine(dir, "upload.zip"), form["file"].Item2);
				var meta = new JObject();
				foreach (var field in form.Where(f => f.Key != "file"))
					meta[field.Key] = Encoding.UTF8.GetString(field.Value.Item2);
				File.WriteAllText(Path.Combine(dir, "meta.json"), meta.ToString());
				Reply(context, 201, new JObject { ["id"] = id });
				return;
			}
			Match checklist = Regex.Match(route, "^projects/([0-9a-f]+)/checklist/$");
			if (checklist.Success)
			{
				string dir = Path.Combine(_data, "projects", checklist.Groups[1].Value);
				if (!Directory.Exists(dir))
				{
					Reply(context, 404, new JObject { ["detail"] = "پروژه پیدا نشد." });
					return;
				}
				string file = Path.Combine(dir, "checklist.json");
				if (request.HttpMethod == "POST")
				{
					var rows = JObject.Parse(Encoding.UTF8.GetString(body))["rows"] as JArray;
					if (rows == null)
					{
						Reply(context, 400, new JObject { ["detail"] = "rows لازم است." });
						return;
					}
					File.WriteAllText(file, new JObject { ["rows"] = rows }.ToString());
					Reply(context, 200, new JObject { ["saved"] = rows.Count });
					return;
				}
				Reply(context, 200, File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject { ["rows"] = new JArray() });
				return;
			}
			if (request.HttpMethod == "POST" && route == "reference-drawings/preview/")
			{
				var form = Multipart(request.ContentType, body);
				if (!form.ContainsKey("drawing") || !form.ContainsKey("layers"))
				{
					Reply(context, 400, new JObject { ["detail"] = "فایل نقشه و نام لایه‌ها لازم است." });
					return;
				}
				var layers = JsonConvert.DeserializeObject<Dictionary<string, string>>(Encoding.UTF8.GetString(form["layers"].Item2));
				string error;
				JObject preview = Dxf.Preview(form["drawing"].Item1, form["drawing"].Item2, layers, out error);
				Reply(context, preview == null ? 400 : 200, preview ?? new JObject { ["detail"] = error });
				return;
			}
			Reply(context, 404, new JObject { ["detail"] = "Not found." });
		}

		// The result page, computed from the stored ZIP and its metadata.
		private static void ResultPage(HttpListenerContext context, string id)
		{
			string dir = Path.Combine(_data, "projects", id);
			if (!File.Exists(Path.Combine(dir, "upload.zip")))
			{
				Html(context, "پروژه پیدا نشد", "<p>پروژه " + id + " وجود ندارد.</p>", 404);
				return;
			}
			var html = new StringBuilder();
			JObject meta = JObject.Parse(File.ReadAllText(Path.Combine(dir, "meta.json")));
			html.Append("<h2>مشخصات ارسال</h2><table>");
			foreach (var field in meta.Properties())
				html.Append("<tr><th>" + field.Name + "</th><td>" + WebUtility.HtmlEncode((string)field.Value) + "</td></tr>");
			html.Append("</table>");
			using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(dir, "upload.zip")))
			{
				foreach (ZipArchiveEntry entry in zip.Entries.Where(e => e.Name == "_Model_Information.csv" || e.Name == "_Periods.csv"))
				{
					string[] lines;
					using (var reader = new StreamReader(entry.Open(), Encoding.UTF8)) lines = reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
					html.Append("<h2>" + WebUtility.HtmlEncode(entry.FullName) + "</h2><table>");
					foreach (string line in lines)
						html.Append("<tr>" + string.Concat(line.Split(',').Select(c => "<td>" + WebUtility.HtmlEncode(c) + "</td>")) + "</tr>");
					html.Append("</table>");
				}
				Action<string, IEnumerable<string>> list = (title, items) =>
					html.Append("<h2>" + title + "</h2><ul>" + string.Concat(items.Select(i => "<li>" + WebUtility.HtmlEncode(i) + "</li>")) + "</ul>");
				list("جدول‌های دریافت‌شده", zip.Entries.Where(e => e.Name.EndsWith(".csv") && !e.Name.StartsWith("_")).Select(e => e.FullName).OrderBy(n => n));
				list("مدل‌های دریافت‌شده", zip.Entries.Where(e => e.Name.EndsWith(".edb") || e.Name.EndsWith(".e2k")).Select(e => e.FullName).OrderBy(n => n));
				ZipArchiveEntry manifest = zip.GetEntry("ReferenceDrawings/manifest.json");
				if (manifest != null)
					using (var reader = new StreamReader(manifest.Open()))
						list("نقشه مرجع", JObject.Parse(reader.ReadToEnd())["drawings"].Select(d => (string)d["story"] + " @ " + (string)d["elevation_m"] + " m"));
			}
			Html(context, "نتیجه پروژه " + id, html.ToString());
		}

		private static Dictionary<string, Tuple<string, byte[]>> Multipart(string contentType, byte[] body)
		{
			var parts = new Dictionary<string, Tuple<string, byte[]>>();
			string boundary = Regex.Match(contentType ?? "", "boundary=\"?([^\";]+)\"?").Groups[1].Value;
			if (boundary.Length == 0)
				return parts;
			byte[] marker = Encoding.ASCII.GetBytes("--" + boundary);
			var starts = new List<int>();
			for (int i = 0; i <= body.Length - marker.Length; i++)
				if (body[i] == marker[0] && marker.Select((b, j) => body[i + j] == b).All(x => x))
					starts.Add(i);
			for (int k = 0; k + 1 < starts.Count; k++)
			{
				int from = starts[k] + marker.Length + 2, to = starts[k + 1] - 2;
				string text = Encoding.UTF8.GetString(body, from, Math.Max(0, to - from));
				int split = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
				if (split < 0)
					continue;
				string headers = text.Substring(0, split);
				int headerBytes = Encoding.UTF8.GetByteCount(headers) + 4;
				string name = Regex.Match(headers, "\\bname=\"?([^\";\r\n]+)\"?").Groups[1].Value;
				string fileName = Regex.Match(headers, "\\bfilename=\"?([^\";\r\n]+)\"?").Groups[1].Value;
				parts[name] = Tuple.Create(fileName, body.Skip(from + headerBytes).Take(to - from - headerBytes).ToArray());
			}
			return parts;
		}

		private static void Html(HttpListenerContext context, string title, string content, int status = 200)
		{
			string page = "<!DOCTYPE html><html dir=\"rtl\"><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(title) + "</title></head><body><h1>"
				+ WebUtility.HtmlEncode(title) + "</h1>" + content + "</body></html>";
			Send(context, status, "text/html; charset=utf-8", page);
		}

		private static void Reply(HttpListenerContext context, int status, JObject json)
		{
			Send(context, status, "application/json; charset=utf-8", json.ToString(Formatting.None));
		}

		private static void Send(HttpListenerContext context, int status, string type, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			context.Response.StatusCode = status;
			context.Response.ContentType = type;
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	// Reads the plans of an ASCII DXF: $INSUNITS, the closed polylines of each layer and the level texts.
	internal static class Dxf
	{
		private static readonly Dictionary<int, double> Millimetres = new Dictionary<int, double> { [1] = 25.4, [2] = 304.8, [4] = 1, [5] = 10, [6] = 1000 };

		private sealed class Entity
		{
			public string Type, Layer = "", Text;
			public bool Closed;
			public readonly List<double[]> Points = new List<double[]>();
		}

		public static JObject Preview(string fileName, byte[] data, Dictionary<string, string> layers, out string error)
		{
			error = null;
			if (fileName.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase) || data.Length >= 4 && Encoding.ASCII.GetString(data, 0, 4) == "AC10")
			{
				error = "فایل DWG روی این سرور خوانده نمی‌شود؛ نقشه را با قالب DXF (ASCII) ذخیره و ارسال کنید.";
				return null;
			}
			string[] lines = Encoding.UTF8.GetString(data).Replace("\r", "").Split('\n');
			int units = 0;
			var entities = new List<Entity>();
			Entity current = null;
			bool inEntities = false;
			for (int i = 0; i + 1 < lines.Length; i += 2)
			{
				string code = lines[i].Trim(), value = lines[i + 1].Trim();
				if (code == "9" && value == "$INSUNITS" && i + 3 < lines.Length)
					int.TryParse(lines[i + 3].Trim(), out units);
				if (code == "2" && (value == "ENTITIES" || value == "BLOCKS"))
					inEntities = value == "ENTITIES";
				if (!inEntities)
					continue;
				if (code == "0")
				{
					if (value == "VERTEX" && current != null && current.Type == "POLYLINE")
						continue;
					current = new Entity { Type = value };
					entities.Add(current);
					continue;
				}
				if (current == null)
					continue;
				double number;
				double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
				switch (code)
				{
					case "8": if (current.Layer.Length == 0) current.Layer = value; break;
					case "70": if (current.Type.EndsWith("POLYLINE")) current.Closed = ((int)number & 1) == 1; break;
					case "10": current.Points.Add(new[] { number, 0 }); break;
					case "20": if (current.Points.Count > 0) current.Points[current.Points.Count - 1][1] = number; break;
					case "1": current.Text = value; break;
				}
			}
			if (!Millimetres.ContainsKey(units))
			{
				error = "واحد نقشه ($INSUNITS) مشخص نیست یا پشتیبانی نمی‌شود؛ واحد را در فایل DXF تعیین کنید.";
				return null;
			}
			double scale = Millimetres[units];
			Func<string, string> layer = role => layers.TryGetValue(role, out string name) ? name : role;
			Func<string, List<List<double[]>>> polygons = role => entities
				.Where(e => e.Type.EndsWith("POLYLINE") && e.Closed && e.Points.Count >= 3 && string.Equals(e.Layer, layer(role), StringComparison.OrdinalIgnoreCase))
				.Select(e => e.Points.Select(p => new[] { p[0] * scale, p[1] * scale }).ToList()).ToList();
			var texts = entities.Where(e => (e.Type == "TEXT" || e.Type == "MTEXT") && e.Points.Count > 0 && e.Text != null
				&& string.Equals(e.Layer, layer("level"), StringComparison.OrdinalIgnoreCase)).ToList();
			var plans = new JArray();
			foreach (var outline in polygons("outline"))
			{
				var level = texts.Select(t => new { t, p = new[] { t.Points[0][0] * scale, t.Points[0][1] * scale } })
					.FirstOrDefault(t => Inside(t.p, outline) && Regex.IsMatch(t.t.Text, @"[+-]?\d+(\.\d+)?"));
				if (level == null)
					continue;
				var found = new JObject { ["outline"] = Json(new[] { outline }) };
				foreach (string role in new[] { "column", "wall", "opening" })
					found[role] = Json(polygons(role).Where(p => Inside(p[0], outline)));
				plans.Add(new JObject
				{
					["elevation_m"] = double.Parse(Regex.Match(level.t.Text, @"[+-]?\d+(\.\d+)?").Value, CultureInfo.InvariantCulture),
					["polygons"] = found
				});
			}
			return new JObject { ["units"] = "mm", ["plans"] = plans };
		}

		private static JArray Json(IEnumerable<List<double[]>> polygons)
		{
			return new JArray(polygons.Select(p => new JArray(p.Select(q => new JArray(q[0], q[1])))));
		}

		private static bool Inside(double[] point, List<double[]> polygon)
		{
			bool inside = false;
			for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
				if ((polygon[i][1] > point[1]) != (polygon[j][1] > point[1])
					&& point[0] < (polygon[j][0] - polygon[i][0]) * (point[1] - polygon[i][1]) / (polygon[j][1] - polygon[i][1]) + polygon[i][0])
					inside = !inside;
			return inside;
		}
	}
}
