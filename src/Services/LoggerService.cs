using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ControlEtabs.Services
{
    public enum logLevel
    {
        Info,
        Warning,
        Error,
        Success
    }

    public class LoggerService
    {
        private readonly RichTextBox _textBox;
        private readonly string _logFile;
        private readonly object _fileLock = new object();

        public LoggerService(RichTextBox textBox, string logFile)
        {
            _textBox = textBox;
            _logFile = logFile;
        }

        // Writes one line to the log pane (from any thread), coloured by its level, and appends it to the log file.
        public void Log(string message, logLevel level)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + level + "] " + message;
            lock (_fileLock)
            {
                try { File.AppendAllText(_logFile, line + Environment.NewLine); }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }

            if (_textBox == null || _textBox.IsDisposed)
                return;
            MethodInvoker append = () =>
            {
                _textBox.SelectionStart = _textBox.TextLength;
                _textBox.SelectionLength = 0;
                _textBox.SelectionColor = level == logLevel.Error ? Color.Red
                    : level == logLevel.Warning ? Color.DarkOrange
                    : level == logLevel.Success ? Color.Green : Color.Black;
                _textBox.AppendText(line + Environment.NewLine);
                _textBox.SelectionColor = _textBox.ForeColor;
                _textBox.ScrollToCaret();
            };
            if (_textBox.InvokeRequired)
                _textBox.BeginInvoke(append);
            else
                append();
        }
    }
}
