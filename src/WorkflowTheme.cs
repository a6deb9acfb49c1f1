/*
 * Supplies shared colours, a Persian font and styling helpers for WinForms screens. The static
 * constructor copies two embedded font files into unmanaged memory, registers them with GDI for
 * the process and adds them to a private font collection. A missing, short or rejected file
 * throws, which fails the type initializer. Buffers and handles are released at process exit.
 * Persian builds fonts from the loaded family, and ButtonStyle, PasswordStyle and BrandHeader
 * apply the colours and fonts to controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ControlEtabs
{
    internal static class WorkflowTheme
    {
        public static readonly Color Navy = Color.FromArgb(0, 50, 91);
        public static readonly Color Blue = Color.FromArgb(0, 92, 165);
        public static readonly Color Orange = Color.FromArgb(255, 151, 38);
        public static readonly Color Canvas = Color.White;
        public static readonly Color Border = Color.FromArgb(222, 226, 230);

        private static readonly PrivateFontCollection Fonts = new PrivateFontCollection();
        /// <summary>
        /// Each buffer must stay allocated while GDI and the font collection use it, so it is kept
        /// here and freed only in the exit handler.
        /// </summary>
        private static readonly List<IntPtr> FontBuffers = new List<IntPtr>();
        private static readonly List<IntPtr> FontHandles = new List<IntPtr>();
        private static readonly FontFamily PersianFamily;

        [DllImport("gdi32.dll")]
        private static extern IntPtr AddFontMemResourceEx(
            IntPtr data,
            uint size,
            IntPtr reserved,
            ref uint count);

        [DllImport("gdi32.dll")]
        private static extern bool RemoveFontMemResourceEx(IntPtr handle);

        static WorkflowTheme()
        {
            foreach (string file in new[] { "Regular", "Bold" })
            {
                using (Stream stream = typeof(WorkflowTheme)
                    .Assembly.GetManifestResourceStream(
                        "ControlEtabs.Fonts.IRANSans." + file + ".ttf"))
                {
                    if (stream == null)
                        throw new InvalidOperationException(
                            "فایل فونت داخل برنامه پیدا نشد: " + file);
                    // checked makes a resource larger than int.MaxValue bytes throw instead of
                    // wrapping to a negative size.
                    byte[] data = new byte[checked((int)stream.Length)];
                    int read = 0;
                    // Stream.Read can return fewer bytes than requested, so reading loops until
                    // the array is full. A zero read before that means the stream ended early.
                    while (read < data.Length)
                    {
                        int n = stream.Read(data, read, data.Length - read);
                        if (n == 0)
                            throw new InvalidOperationException("فایل فونت ناقص است.");
                        read += n;
                    }
                    IntPtr buffer = Marshal.AllocHGlobal(data.Length);
                    FontBuffers.Add(buffer);
                    Marshal.Copy(data, 0, buffer, data.Length);
                    uint count = 0;
                    // count receives the number of fonts GDI installed from the buffer. A null
                    // handle or a count of zero is treated as failure.
                    IntPtr handle = AddFontMemResourceEx(
                        buffer,
                        (uint)data.Length,
                        IntPtr.Zero,
                        ref count);
                    if (handle == IntPtr.Zero || count == 0)
                        throw new InvalidOperationException(
                            "بارگذاری فونت فارسی ناموفق بود.");
                    FontHandles.Add(handle);
                    // The same unmanaged copy also backs the collection entry, so one buffer
                    // serves both registrations.
                    Fonts.AddMemoryFont(buffer, data.Length);
                }
            }
            // Only the first family is kept. Bold output relies on the style argument that Persian
            // passes to this family.
            PersianFamily = Fonts.Families[0];
            // Releases the collection first, then the GDI handles, then the memory both used.
            AppDomain.CurrentDomain.ProcessExit += delegate
            {
                Fonts.Dispose();
                foreach (IntPtr handle in FontHandles)
                    RemoveFontMemResourceEx(handle);
                foreach (IntPtr buffer in FontBuffers)
                    Marshal.FreeHGlobal(buffer);
            };
        }

        public static Font Persian(
            float size = 12F,
            FontStyle style = FontStyle.Regular)
        {
            // فونت‌های فارسی نسبت به بدنه انگلیسی فرم بزرگ‌تر دیده می‌شوند؛
            // فقط متن فارسی کمی کوچک‌تر می‌شود تا سایر متن‌های برنامه بدون تغییر بمانند.
            return new Font(PersianFamily, size * 0.85F, style);
        }

        public static void ButtonStyle(
            Button button,
            bool primary = false,
            bool accent = false)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 1;
            // accent takes precedence over primary. With neither set, the button is white with
            // blue text and a light grey border.
            button.FlatAppearance.BorderColor = accent ? Orange
                : primary ? Blue : Border;
            button.FlatAppearance.MouseOverBackColor = accent ? Color.FromArgb(239, 133, 20)
                : primary ? Navy : Color.FromArgb(225, 235, 243);
            button.FlatAppearance.MouseDownBackColor = accent ? Color.FromArgb(225, 121, 12)
                : primary ? Navy : Color.FromArgb(211, 227, 239);
            button.BackColor = accent ? Orange : primary ? Blue : Color.White;
            button.ForeColor = accent ? Navy : primary ? Color.White : Blue;
            button.Font = Persian(12F, FontStyle.Bold);
            // Width 0 leaves the width unconstrained; only a 38 px minimum height is enforced.
            button.MinimumSize = new Size(0, 38);
            button.Cursor = Cursors.Hand;
            button.UseVisualStyleBackColor = false;
        }

        public static void PasswordStyle(TextBox box)
        {
            // UseSystemPasswordChar would override PasswordChar, so it is turned off to let the
            // bullet character show.
            box.UseSystemPasswordChar = false;
            box.PasswordChar = '•';
            box.Font = new Font("Segoe UI", 11F);
            box.ForeColor = Color.Black;
        }

        public static Control BrandHeader()
        {
            Color panel = Color.FromArgb(225, 235, 243);
            // Right-to-left layout puts column 0, the 340 px logo column, on the right, and the
            // text column fills the rest.
            TableLayoutPanel host = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                BackColor = panel,
                ColumnCount = 2,
                RowCount = 1,
                Margin = Padding.Empty,
                Padding = new Padding(16, 10, 16, 10),
                RightToLeft = RightToLeft.Yes,
                ColumnStyles =
                {
                    new ColumnStyle(SizeType.Absolute, 340F),
                    new ColumnStyle(SizeType.Percent, 100F)
                }
            };
            PictureBox logo = new PictureBox
            {
                Name = "CompanyBrand",
                Dock = DockStyle.Fill,
                Image = LoadBrandImage("ZaldevanLogo"),
                SizeMode = PictureBoxSizeMode.Zoom,
                BackColor = Color.Transparent,
                Margin = new Padding(0, 0, 20, 0),
                Padding = new Padding(10)
            };
            TableLayoutPanel texts = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 1,
                RowCount = 2,
                BackColor = panel
            };
            // The title row takes 60 percent of the height and the subtitle row 40 percent.
            texts.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            texts.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            texts.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = "ابزار تحت‌وب کنترل پروژه ساختمانی از مدل سازه تا نقشه‌های اجرایی",
                Name = "ApplicationTitle",
                Font = Persian(17F, FontStyle.Bold),
                ForeColor = Navy,
                TextAlign = ContentAlignment.MiddleRight
            }, 0, 0);
            texts.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = "دستیار کنترلر و مهندسان پروژه",
                Font = Persian(12F),
                ForeColor = Color.FromArgb(70, 89, 105),
                TextAlign = ContentAlignment.MiddleRight
            }, 0, 1);
            host.Controls.Add(logo, 0, 0);
            host.Controls.Add(texts, 1, 0);
            return host;
        }

        /// <summary>
        /// The image is copied into a new Bitmap so it stays valid after the stream is disposed. A
        /// missing resource gives a null stream, and loading then throws.
        /// </summary>
        private static Image LoadBrandImage(string resourceName)
        {
            using (Stream stream = typeof(WorkflowTheme).Assembly
                .GetManifestResourceStream(
                    "ControlEtabs." + resourceName + ".png"))
            using (Image source = Image.FromStream(stream))
                return new Bitmap(source);
        }

        /// <summary>
        /// The resource stream is closed as soon as the Icon has been constructed.
        /// </summary>
        public static Icon ApplicationIcon()
        {
            using (Stream stream = typeof(WorkflowTheme).Assembly
                .GetManifestResourceStream(
                    "ControlEtabs.ZaldevanIcon.ico"))
                return new Icon(stream);
        }
    }

    internal sealed class ReadinessItem
    {
        public string Status { get; set; }
        public string Subject { get; set; }
        public string Detail { get; set; }
        /// <summary>
        /// Blocks is true only when Status equals the Persian blocking label exactly. Any other or
        /// null status does not block.
        /// </summary>
        public bool Blocks { get { return Status == "مانع ادامه"; } }
    }
}
