/*
 * Zips a folder of exported results and posts the ZIP as a multipart form, with project metadata
 * and an API key, to the configured upload endpoint. ZipMethod must run first, since SendAsync
 * reads the dir + ".zip" file that ZipMethod writes. While HttpClient reads the request body,
 * ProgressStream calls Report after each read, and Report moves the WinForms bar on its UI thread.
 * A success reply that carries an id gives the project's result address, and a failure status
 * throws.
 */
using ControlEtabs.Properties;
using ControlEtabs.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ControlEtabs
{
    public class UploadToServer
    {
        private readonly LoggerService _logger;
        private readonly ProgressBar _progressBar;

        public UploadToServer(LoggerService logger, ProgressBar progressBar)
        {
            _logger = logger;
            _progressBar = progressBar;
        }

        // Zips dir to dir + ".zip"; structured keeps the Lateral/Period/Drift folders even when one is empty.
        public void ZipMethod(string dir, bool structured)
        {
            string zipPath = dir + ".zip";
            // ZipFile.Open in Create mode throws when the file already exists, so an earlier
            // archive is deleted first.
            if (File.Exists(zipPath))
                File.Delete(zipPath);
            using (ZipArchive archive = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                if (structured)
                    foreach (string role in new[] { "Lateral", "Period", "Drift" })
                        archive.CreateEntry(role + "/");
                // Entry names become relative to dir and use forward slashes: for dir C:\out\P1,
                // the file C:\out\P1\Lateral\a.csv is stored as Lateral/a.csv.
                foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    archive.CreateEntryFromFile(file, file.Substring(dir.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Replace('\\', '/'));
            }
            _logger.Log("ZIP file created: " + zipPath, logLevel.Success);
        }

        // Posts the ZIP with the project's metadata to the API address and returns the project's result address.
        public async Task<string> SendAsync(string zipPath, string[] metadata, bool structured, string apiKey, CancellationToken token)
        {
            // The timeout is ten minutes instead of HttpClient's default 100 seconds, so a large
            // ZIP on a slow link is not cut off mid-upload.
            using (var client = new HttpClient { Timeout = TimeSpan.FromMinutes(10) })
            using (var form = new MultipartFormDataContent())
            using (var stream = new ProgressStream(File.OpenRead(zipPath), this))
            {
                client.DefaultRequestHeaders.Add("X-API-Key", (apiKey ?? string.Empty).Trim());
                form.Add(new StreamContent(stream), "file", Path.GetFileName(zipPath));
                string[] names = { "name", "risk", "soil", "system", "period_x", "period_y" };
                // Fields are matched to metadata by position: a four-item array sends only name,
                // risk, soil and system, items past the sixth are dropped, and null items are sent
                // as empty strings.
                for (int i = 0; i < names.Length && i < metadata.Length; i++)
                    form.Add(new StringContent(metadata[i] ?? string.Empty), names[i]);
                form.Add(new StringContent(structured ? "true" : "false"), "structured");
                // upload/ is appended directly, so the API address must end with a slash.
                using (var response = await client.PostAsync(Settings.Default.ApiAddress + "upload/", form, token))
                {
                    string body = await response.Content.ReadAsStringAsync();
                    string detail = null, id = null;
                    // A body that is not a JSON object leaves detail and id null instead of
                    // failing, so the status code still decides the outcome.
                    try { var json = JObject.Parse(body); detail = json["detail"]?.ToString(); id = json["id"]?.ToString(); }
                    catch (JsonException) { }
                    if (!response.IsSuccessStatusCode)
                        throw new InvalidOperationException(detail ?? "ارسال ناموفق بود؛ HTTP " + (int)response.StatusCode);
                    if (string.IsNullOrWhiteSpace(id))
                        return null;
                    _logger.Log("Upload finished; project id: " + id, logLevel.Success);
                    // The id is escaped before it is joined: with ResultsAddress X/ and id a b,
                    // the result is X/project/a%20b/.
                    return Settings.Default.ResultsAddress.TrimEnd('/') + "/project/" + Uri.EscapeDataString(id) + "/";
                }
            }
        }

        /// <summary>
        /// Runs on whichever thread reads the upload stream, so the bar is changed only through
        /// BeginInvoke, which queues the change without waiting. Percent is done*100/total, clamped
        /// to 100: 512 of 2048 bytes gives 25. A zero-length file or a disposed bar skips the
        /// update.
        /// </summary>
        private void Report(long done, long total)
        {
            if (_progressBar.IsDisposed || total <= 0)
                return;
            _progressBar.BeginInvoke((MethodInvoker)(() =>
            {
                _progressBar.Minimum = 0;
                _progressBar.Maximum = 100;
                _progressBar.Value = (int)Math.Min(100, done * 100 / total);
            }));
        }

        /// <summary>
        /// A read-only pass-through over the ZIP file that reports progress after each read;
        /// writing and resizing throw NotSupportedException.
        /// </summary>
        private sealed class ProgressStream : Stream
        {
            private readonly Stream _inner;
            private readonly UploadToServer _owner;
            public ProgressStream(Stream inner, UploadToServer owner) { _inner = inner; _owner = owner; }
            public override int Read(byte[] buffer, int offset, int count)
            {
                int read = _inner.Read(buffer, offset, count);
                _owner.Report(_inner.Position, _inner.Length);
                return read;
            }
            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return _inner.CanSeek; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { return _inner.Length; } }
            public override long Position { get { return _inner.Position; } set { _inner.Position = value; } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { return _inner.Seek(offset, origin); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
            protected override void Dispose(bool disposing) { if (disposing) _inner.Dispose(); base.Dispose(disposing); }
        }
    }
}
