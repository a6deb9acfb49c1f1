/*
 * Runs a Python engine as a child process and returns a file URI for the HTML report it writes.
 * RunAsync checks the install, writes request.json into a new Reports subfolder and passes that
 * path to engine/desktop_runner.py. It saves both output streams to launcher.log in the same
 * folder. After a zero exit code it reads completed.json for the report path. Cancellation kills
 * the child, and the run still writes the log before throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ControlEtabs
{
    internal static class LocalEngineRunner
    {
        internal static bool Enabled
        {
            get { return false; }
        }

        /// <summary>
        /// Reads the python key of local-engine.json in the application base directory. A missing
        /// file, a blank key or a path to a nonexistent file each throws FileNotFoundException. The
        /// file is read again on every call.
        /// </summary>
        private static string PythonPath()
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "local-engine.json");
            if (!File.Exists(config))
                throw new FileNotFoundException("تنظیمات موتور محلی پیدا نشد.", config);

            JObject settings = JObject.Parse(File.ReadAllText(config));
            string path = (string)settings["python"];
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                throw new FileNotFoundException("مسیر Python در local-engine.json معتبر نیست.", path);
            return path;
        }

        internal static void ValidateInstallation()
        {
            PythonPath();
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "engine", "desktop_runner.py")))
                throw new FileNotFoundException("پوشه engine کنار نسخه محلی برنامه موجود نیست.");
        }

        /// <summary>
        /// Quoting keeps a path with spaces as one command-line argument. A path that already holds
        /// a quote would end the token early, so it throws ArgumentException.
        /// </summary>
        private static string Quote(string path)
        {
            if (path.Contains("\""))
                throw new ArgumentException("Invalid path");
            return "\"" + path + "\"";
        }

        /// <summary>
        /// metadata needs at least six entries, because indices 1 through 5 fill project, system,
        /// city, floorCount and roof in the request.
        /// </summary>
        internal static async Task<string> RunAsync(string archive, string[] metadata, bool structured, CancellationToken token)
        {
            ValidateInstallation();
            token.ThrowIfCancellationRequested();

            // The folder name is the local time to the second plus the first eight hex digits of a
            // new GUID, so two runs in the same second still get separate folders.
            string output = Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory,
                "Reports",
                DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(output);

            string request = Path.Combine(output, "request.json");
            var payload = new
            {
                path = Path.GetFullPath(archive),
                output,
                structured,
                project = metadata[1],
                system = metadata[2],
                city = metadata[3],
                floorCount = metadata[4],
                roof = metadata[5],
                detailLevel = "کم"
            };
            File.WriteAllText(request, JsonConvert.SerializeObject(payload, Formatting.Indented), new UTF8Encoding(false));

            string engine = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "engine");
            ProcessStartInfo info = new ProcessStartInfo
            {
                FileName = PythonPath(),
                Arguments = "-X utf8 " + Quote(Path.Combine(engine, "desktop_runner.py")) + " " + Quote(request),
                WorkingDirectory = engine,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                StandardErrorEncoding = Encoding.UTF8
            };

            using (Process process = new Process { StartInfo = info })
            {
                process.Start();
                // Both pipes are read asynchronously before the wait, so a child that fills one
                // pipe's buffer cannot stall while the parent waits for it to exit.
                Task<string> stdout = process.StandardOutput.ReadToEndAsync();
                Task<string> stderr = process.StandardError.ReadToEndAsync();
                using (token.Register(() =>
                {
                    try { if (!process.HasExited) process.Kill(); }
                    catch (InvalidOperationException) { }
                    catch (System.ComponentModel.Win32Exception) { }
                }))
                {
                    await Task.Run(() => process.WaitForExit()).ConfigureAwait(false);
                    string output_text = await stdout.ConfigureAwait(false) + Environment.NewLine + await stderr.ConfigureAwait(false);
                    File.WriteAllText(Path.Combine(output, "launcher.log"), output_text, Encoding.UTF8);
                    // This check runs after the log is saved, so a killed run keeps launcher.log
                    // and reports cancellation instead of the nonzero exit code the kill causes.
                    token.ThrowIfCancellationRequested();
                    if (process.ExitCode != 0)
                        throw new InvalidOperationException("اجرای کنترل محلی ناموفق بود. گزارش خطا: " + Path.Combine(output, "launcher.log"));
                }
            }

            string completedPath = Path.Combine(output, "completed.json");
            // The script must leave completed.json with an html key. A missing file makes
            // ReadAllText throw, and a blank or nonexistent path throws FileNotFoundException.
            JObject completed = JObject.Parse(File.ReadAllText(completedPath));
            string html = (string)completed["html"];
            if (string.IsNullOrWhiteSpace(html) || !File.Exists(html))
                throw new FileNotFoundException("گزارش محلی تولید نشده است.", html);
            return new Uri(Path.GetFullPath(html)).AbsoluteUri;
        }
    }
}
