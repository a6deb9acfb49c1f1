using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static ControlEtabs.Tests.Env;

namespace ControlEtabs.Tests
{
	public class AccountTests
	{
		[Fact]
		public void LoginAcceptsTheAccountKeepsItsCookieAndRefusesAWrongPassword()
		{
			Ui(async () =>
			{
				var login = new LoginService();
				Assert.True(await login.Login(Phone, Password));
				string session = login.GetCookieValue("sessionid");
				Assert.False(string.IsNullOrEmpty(session));
				var restored = new LoginService();
				restored.LoadCookies();
				Assert.Equal(session, restored.GetCookieValue("sessionid"));
				login.ClearCookies();
				// ClearCookies must empty the login's own HttpClientHandler container, so the
				// session cookie is looked up there directly rather than through GetCookieValue.
				Assert.Null(Get<HttpClientHandler>(login, "_handler").CookieContainer.GetCookies(new Uri("http://127.0.0.1:" + Port))["sessionid"]);
				int dialogs = Dialogs.Count;
				Assert.False(await new LoginService().Login(Phone, "wrong"));
				// A wrong password must fail and add exactly one entry to Dialogs, which is
				// counted before and after the attempt.
				Assert.Equal(dialogs + 1, Dialogs.Count);
			});
		}

		[Fact]
		public void SignInWithTheInternalBrowserShowsTheResultsPaneAndLogsItsFailure()
		{
			Ui(async () =>
			{
				using (var form = ReadyForm(Model()))
				{
					Assert.True(Get<CheckBox>(form, "checkBox_InternalBrowser").Checked);
					Get<TextBox>(form, "PhoneNumber").Text = Phone;
					Get<TextBox>(form, "Password").Text = Password;
					var settings = Directory.GetFiles(Root, "user.config", SearchOption.AllDirectories);
					Assert.NotEmpty(settings);
					// The password must not appear as plain text in any user.config under Root. A
					// freshly built MainForm must still show it, so it is kept in some other form
					// and restored on load.
					Assert.DoesNotContain(settings, f => File.ReadAllText(f).Contains(Password));
					using (var again = new MainForm())
						Assert.Equal(Password, Get<TextBox>(again, "Password").Text);
					Click(form, "ActionButton");
					var log = Get<RichTextBox>(form, "MainTextBox");
					// Polls every 100 ms, up to 100 times (about ten seconds), for the internal
					// browser's failure message before checking which tab is selected.
					for (int i = 0; i < 100 && !log.Text.Contains("مرورگر داخلی ناموفق بود"); i++) await Task.Delay(100);
					form.Refresh();
					Application.DoEvents();
					Assert.False(form.IsDisposed);
					Assert.Same(Get<TabPage>(form, "ResultsPane"), Get<TabControl>(form, "tabControl_Right").SelectedTab);
					Assert.Contains("مرورگر داخلی ناموفق بود", log.Text);
				}
			});
		}

		[Fact]
		public void SignInOpensThePortalThenTheRunsResultInTheSystemBrowser()
		{
			string bin = Path.Combine(Root, "bin"), opened = Path.Combine(Root, "opened.txt");
			Directory.CreateDirectory(bin);
			// The script appends its first argument to opened.txt. The test can then read each URL
			// the form asked the system browser to open, in order.
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
			try
			{
				Ui(async () =>
				{
					using (var form = ReadyForm(Model()))
					{
						Get<CheckBox>(form, "checkBox_InternalBrowser").Checked = false;
						Get<TextBox>(form, "PhoneNumber").Text = Phone;
						Get<TextBox>(form, "Password").Text = "wrong";
						Click(form, "ActionButton");
						await Task.Delay(1500);
						// After 1.5 s the file must still be absent, because a failed sign-in
						// opens no browser.
						Assert.False(File.Exists(opened));
						Get<TextBox>(form, "Password").Text = Password;
						Click(form, "ActionButton");
						for (int i = 0; i < 50 && !File.Exists(opened); i++) await Task.Delay(100);
						Assert.Equal("http://127.0.0.1:" + Port + "/", File.ReadAllLines(opened).Last());
						Click(form, "_inspectButton");
						Click(form, "buttonExport");
						await WhileBusy(form);
						Click(form, "ActionButton");
						// After inspect and export, a second ActionButton click must open
						// _viewUrl, which becomes the second recorded line.
						for (int i = 0; i < 50 && File.ReadAllLines(opened).Length < 2; i++) await Task.Delay(100);
						Assert.Equal(Get<string>(form, "_viewUrl"), File.ReadAllLines(opened).Last());
						Click(form, "button_ClearLog");
						Assert.Equal("", Get<RichTextBox>(form, "MainTextBox").Text);
					}
				});
			}
			finally
			{
				// Restores PATH even when an assertion fails, so later tests don't pick up the
				// fake xdg-open.
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}
	}
}
