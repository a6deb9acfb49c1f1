/*
 * Drives MainForm's checklist grid and PDF report through the Env helpers. One test runs an export
 * so the project exists on the local server, then edits grid statuses and comments and sends them.
 * It then overwrites them locally, fetches them back, and finally points the view URL at an
 * unknown project. The other test checks that the report button first raises one dialog, then
 * fills the grid with thirty rows. It calls PdfExporter directly and reads the PDF back with
 * pdftotext to check the header and page numbering.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static ControlEtabs.Tests.Env;

namespace ControlEtabs.Tests
{
	public class ChecklistAndReportTests
	{
		/// <summary>
		/// Polls the log box every 100 ms for up to 100 tries, about ten seconds, and then asserts,
		/// so a message that never arrives fails with the log's text instead of hanging the test.
		/// </summary>
		private static async Task Logged(MainForm form, string text)
		{
			var log = Get<RichTextBox>(form, "MainTextBox");
			for (int i = 0; i < 100 && !log.Text.Contains(text); i++)
				await Task.Delay(100);
			Assert.Contains(text, log.Text);
		}

		[Fact]
		public void CommentsSentForTheProjectComeBackAndAnUnknownProjectIsRefused()
		{
			Ui(async () =>
			{
				using (var form = ReadyForm(Model()))
				{
					// Before any run there is nothing to fetch, so the get button must start
					// disabled; the export below is what gives it a project.
					Assert.False(Get<Button>(form, "button_Get").Enabled);
					Click(form, "_inspectButton");
					Click(form, "buttonExport");
					await WhileBusy(form);
					var grid = Get<DataGridView>(form, "dataGridView1");
					grid.Rows[0].Cells["Status"].Value = "مردود";
					grid.Rows[0].Cells["Comment"].Value = "پریود بیش از حد";
					grid.Rows[2].Cells["Status"].Value = "تایید";
					Click(form, "button_Send");
					await Logged(form, "نظرها ارسال شد");
					// The local values are overwritten so the equality checks below can only pass
					// if the fetch replaced them with what the server stored.
					grid.Rows[0].Cells["Status"].Value = "هشدار";
					grid.Rows[0].Cells["Comment"].Value = "";
					Click(form, "button_Get");
					await Logged(form, "نتیجه کنترل‌ها دریافت شد");
					Assert.Equal("مردود", grid.Rows[0].Cells["Status"].Value);
					Assert.Equal("پریود بیش از حد", grid.Rows[0].Cells["Comment"].Value);
					Assert.Equal("تایید", grid.Rows[2].Cells["Status"].Value);
					// A project the server never created must give a not-found message instead of
					// filling the grid.
					Set(form, "_viewUrl", "http://127.0.0.1:" + Port + "/project/0000/");
					Click(form, "button_Get");
					await Logged(form, "پروژه پیدا نشد");
				}
			});
		}

		[Fact]
		public void ReportNeedsASendThenWritesEveryCheckAcrossPages()
		{
			string pdf = Path.Combine(Root, "report.pdf");
			Ui(async () =>
			{
				using (var form = ReadyForm(Model()))
				{
					// Dialogs is appended by the UI thread's timer, so only entries after this
					// count belong to this click, and Single demands exactly one.
					int dialogs = Dialogs.Count;
					Click(form, "button_PdfReport");
					Assert.Equal("گزارش PDF", Dialogs.Skip(dialogs).Single());
					var grid = Get<DataGridView>(form, "dataGridView1");
					// The page count check below needs these thirty rows of wrapped text to spill
					// past the first page.
					for (int i = 0; i < 30; i++)
						grid.Rows.Add((16 + i).ToString(), "تایید", "Check-" + i + " with a text long enough to be wrapped inside its cell of the report table", "");
					new PdfExporter().Export("http://127.0.0.1:" + Port + "/project/abc/", grid, pdf, "Tower A", "قاب خمشی", "زیاد", "تیپ ۲", "", "", "");
				}
				await Task.Yield();
			});
			// The trailing dash makes pdftotext write to standard output, and -layout keeps each
			// line's text together.
			string text = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
			// Removes the bidirectional embedding and override marks U+202A to U+202E so substring
			// checks on mixed right-to-left text match, then splits on form feeds and drops blank
			// pages such as the one after the last feed.
			var pages = Regex.Replace(text, "[\u202A-\u202E]", "").Split('\f').Where(p => p.Trim().Length > 0).ToList();
			Assert.True(pages.Count >= 2);
			Assert.Contains("/project/abc/", pages[0]);
			Assert.Contains("گزارش چک‌لیست سازه برای پروژه", pages[0]);
			Assert.Contains("Tower A", pages[0]);
			Assert.Contains("Check-29", pages.Last());
			// Each page must have exactly one line holding the page word, and that line must
			// contain its 1-based number, so page 2 needs a "2".
			for (int i = 0; i < pages.Count; i++)
				Assert.Contains((i + 1).ToString(), pages[i].Split('\n').Single(l => l.Contains("صفحه")));
		}
	}
}
