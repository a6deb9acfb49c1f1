/*
 * Env's static constructor runs once per test process, before any member is used. It sets XDG
 * folders under a unique temp root, writes a file at the ETABS path, and starts WebServer.exe on a
 * free loopback port with the settings pointed at it. It then starts an STA thread running a
 * Windows Forms message loop. Tests run UI bodies on that thread through Ui and reach private
 * members of forms by name through Get, Set and Call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControlEtabs.Properties;

namespace ControlEtabs.Tests
{
	// What every test shares: a private home, the server stand-in on 127.0.0.1, a file standing for ETABS.exe,
	// and one UI thread whose modal dialogs are closed and recorded.
	internal static class Env
	{
		public const string ApiKey = "test-key", Phone = "09120000000", Password = "secret";
		/// <summary>
		/// A new GUID per process keeps runs from sharing files.
		/// </summary>
		public static readonly string Root = Path.Combine(Path.GetTempPath(), "ControlEtabsTests-" + Guid.NewGuid().ToString("N"));
		public static readonly string Etabs = Path.Combine(Root, "CSI", "ETABS.exe");
		/// <summary>
		/// Port is kept as a string because it is only ever joined into URLs and command lines.
		/// </summary>
		public static readonly string Port;
		public static readonly List<string> Dialogs = new List<string>();
		private static readonly SynchronizationContext UiContext;

		static Env()
		{
			// Pointing the XDG data and config variables under Root keeps per-user lookups that
			// follow them inside this run's folder.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
			Directory.CreateDirectory(Path.GetDirectoryName(Etabs));
			File.WriteAllText(Etabs, "stand-in");
			// Binding to port 0 lets the system pick a free port, which is read and then released
			// so the server can take it.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
			probe.Stop();
			var server = Process.Start(new ProcessStartInfo("mono", "WebServer.exe --port " + Port + " --api-key " + ApiKey + " --account " + Phone + ":" + Password + " --data " + Path.Combine(Root, "server"))
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
			});
			// Reading one line of output blocks until the server prints, so no test sends a
			// request before it is up.
			server.StandardOutput.ReadLine();
			// Kill throws InvalidOperationException once the process has already exited, and that
			// case is ignored at shutdown.
			AppDomain.CurrentDomain.ProcessExit += delegate { try { server.Kill(); } catch (InvalidOperationException) { } };
			Settings.Default["ApiAddress"] = "http://127.0.0.1:" + Port + "/api/standard/api-key/";
			Settings.Default["ResultsAddress"] = "http://127.0.0.1:" + Port + "/";
			Settings.Default["PortalAddress"] = "http://127.0.0.1:" + Port;
			Settings.Default.exe_model = Etabs;

			// The constructor waits on ready until the UI thread has built its context, so
			// UiContext is set once Env is initialised.
			var ready = new ManualResetEvent(false);
			SynchronizationContext context = null;
			var thread = new Thread(() =>
			{
				context = new WindowsFormsSynchronizationContext();
				SynchronizationContext.SetSynchronizationContext(context);
				var timer = new System.Windows.Forms.Timer { Interval = 150 };
				// Every 150 ms each open modal form is recorded by title and closed, so no dialog
				// blocks a test; the list is copied first because closing changes OpenForms.
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
					{
						lock (Dialogs) Dialogs.Add(form.Text);
						form.Close();
					}
				};
				timer.Start();
				ready.Set();
				// Application.Run with no form keeps the loop alive for the whole process, and
				// IsBackground lets the process exit without ending it.
				Application.Run();
			});
			thread.IsBackground = true;
			// Windows Forms controls need a single-threaded apartment.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.WaitOne();
			UiContext = context;
		}

		/// <summary>
		/// Each call writes a fresh copy of examples/model.edb in its own GUID folder. The copy is
		/// parsed as JSON so change can edit fields such as analyzed or tables before saving. The
		/// name only sets the file name, such as text.e2k, and the content stays JSON.
		/// </summary>
		public static string Model(string name = "model.edb", Action<dynamic> change = null)
		{
			string path = Path.Combine(Root, "models", Guid.NewGuid().ToString("N"), name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			dynamic model = Newtonsoft.Json.JsonConvert.DeserializeObject(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "examples", "model.edb")));
			change?.Invoke(model);
			File.WriteAllText(path, Newtonsoft.Json.JsonConvert.SerializeObject(model));
			return path;
		}

		public static string Example(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "examples", name);
		}

		// Runs the test body on the UI thread, as the program's handlers run.
		public static void Ui(Func<Task> body, int seconds = 120)
		{
			var done = new TaskCompletionSource<bool>();
			// The posted delegate is async void, so the TaskCompletionSource carries its result or
			// exception back, and the calling thread blocks on it for up to 120 seconds by
			// default.
			UiContext.Post(async _ =>
			{
				try { await body(); done.SetResult(true); }
				catch (Exception ex) { done.SetException(ex); }
			}, null);
			if (!done.Task.Wait(TimeSpan.FromSeconds(seconds)))
				throw new TimeoutException("UI test did not finish.");
		}

		public static T Get<T>(object target, string name)
		{
			// A Type target reads a static field; any other target reads an instance or static
			// field of its runtime type.
			var type = target as Type ?? target.GetType();
			var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
			return (T)field.GetValue(target is Type ? null : target);
		}

		public static void Set(object target, string name, object value)
		{
			// Set and Call only search instance members, and an unknown name gives a
			// NullReferenceException from the null field or method.
			target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
		}

		public static object Call(object target, string name, params object[] args)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
		}

		// A shown MainForm with step 1, the API key and the given model filled in, as a user would leave them.
		public static MainForm ReadyForm(string model)
		{
			var form = new MainForm();
			form.Show();
			Get<TextBox>(form, "textBox_ProjectName").Text = "Tower A";
			foreach (string combo in new[] { "comboBox_SoilType", "comboBox_StructuralSystem", "comboBox_SeismicHazard" })
				Get<ComboBox>(form, combo).SelectedIndex = 0;
			Get<ComboBox>(form, "comboBox_StructuralSystem").SelectedIndex = 2;
			Get<TextBox>(form, "textBox_API").Text = ApiKey;
			if (model != null)
			{
				Set(form, "fileName", model);
				Get<TextBox>(form, "textBox_ModelPath").Text = model;
			}
			return form;
		}

		// Clicks the button as a user would: on its step and tab, and only when it is enabled.
		public static void Click(object form, string button)
		{
			var target = Get<Button>(form, button);
			// Every enclosing tab, outer and inner, is selected first because PerformClick only
			// raises Click when the button can be selected.
			for (Control c = target; c != null; c = c.Parent)
				if (c is TabPage page && page.Parent is TabControl tabs)
					tabs.SelectedTab = page;
			target.PerformClick();
		}

		public static async Task WhileBusy(MainForm form)
		{
			// Polls the busy flag every 100 ms for at most 600 tries, about a minute, and returns
			// silently if it is still set, leaving the next assertions to fail.
			for (int i = 0; i < 600 && Get<bool>(form, "_workflowBusy"); i++)
				await Task.Delay(100);
		}
	}
}
