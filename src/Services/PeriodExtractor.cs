using ETABSv1;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ControlEtabs.Services
{
    public class PeriodExtractor
    {
        private readonly cSapModel _sapModel;
        private readonly string _modelPath;
        private readonly LoggerService _logger;
        private readonly TextBox _textBoxX;
        private readonly TextBox _textBoxY;

        public PeriodExtractor(cSapModel sapModel, string modelPath, LoggerService logger, TextBox textBoxX, TextBox textBoxY)
        {
            _sapModel = sapModel;
            _modelPath = modelPath;
            _logger = logger;
            _textBoxX = textBoxX;
            _textBoxY = textBoxY;
        }

        // Runs the modal analysis on a period copy of the working model and takes, for X and Y,
        // the period of the mode with the largest mass participation in that direction.
        public void ExtractMainPeriods(string tablesDir, ComboBox comboBox)
        {
            string periodPath = Path.Combine(Path.GetDirectoryName(_modelPath), Path.GetFileNameWithoutExtension(_modelPath) + "_Period.edb");
            try
            {
                if (_sapModel.File.Save(periodPath) != 0)
                    throw new IOException("ذخیره نسخه پریود ناموفق بود.");
                _sapModel.SetModelIsLocked(false);
                if (_sapModel.Analyze.RunAnalysis() != 0)
                    throw new InvalidOperationException("تحلیل مودال نسخه پریود ناموفق بود.");

                string[] fields = null, included = null, data = null;
                int version = 0, records = 0;
                if (_sapModel.DatabaseTables.GetTableForDisplayArray("Modal Participating Mass Ratios", ref fields, "All", ref version, ref included, ref records, ref data) != 0 || records == 0)
                    throw new InvalidOperationException("نتایج مودال (Modal Participating Mass Ratios) در مدل وجود ندارد؛ پریودها محاسبه نشد.");
                int mode = Array.IndexOf(included, "Mode"), period = Array.IndexOf(included, "Period"), ux = Array.IndexOf(included, "UX"), uy = Array.IndexOf(included, "UY");
                if (mode < 0 || period < 0 || ux < 0 || uy < 0)
                    throw new InvalidOperationException("ستون‌های Mode، Period، UX و UY در نتایج مودال پیدا نشد.");
                var modes = Enumerable.Range(0, records).Select(r => data.Skip(r * included.Length).Take(included.Length).ToArray()).ToList();
                Func<string, double> number = text => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
                string[] x = modes.OrderByDescending(m => number(m[ux])).First();
                string[] y = modes.OrderByDescending(m => number(m[uy])).First();
                string tx = number(x[period]).ToString(CultureInfo.InvariantCulture), ty = number(y[period]).ToString(CultureInfo.InvariantCulture);
                _textBoxX.Invoke((MethodInvoker)(() => _textBoxX.Text = tx));
                _textBoxY.Invoke((MethodInvoker)(() => _textBoxY.Text = ty));
                string system = string.Empty;
                comboBox.Invoke((MethodInvoker)(() => system = comboBox.Text.Trim()));
                File.WriteAllLines(Path.Combine(tablesDir, "_Periods.csv"), new[]
                {
                    "Direction,Mode,Period,MassRatio,StructuralSystem",
                    "X," + x[mode] + "," + tx + "," + x[ux] + "," + system,
                    "Y," + y[mode] + "," + ty + "," + y[uy] + "," + system
                }, new System.Text.UTF8Encoding(true));
                _logger.Log("Main periods: Tx = " + tx + " s (mode " + x[mode] + "), Ty = " + ty + " s (mode " + y[mode] + ").", logLevel.Success);
            }
            finally
            {
                _sapModel.File.OpenFile(_modelPath);
            }
        }
    }
}
