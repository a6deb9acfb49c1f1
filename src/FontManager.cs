/*
 * Writes an embedded TrueType font to the temp folder once and loads it as an iTextSharp base font
 * with Identity-H encoding and embedding. It then returns Font objects cached by size and style,
 * so repeated requests get the same instance. GetFont loads the font itself, so callers need no
 * setup call first.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.IO;

namespace ControlEtabs
{
    public static class FontManager
    {
        private static BaseFont baseFont;
        private static readonly Dictionary<Tuple<float, int>, Font> fontCache = new Dictionary<Tuple<float, int>, Font>();
        private static readonly string tempFontPath = Path.Combine(Path.GetTempPath(), "calibri.ttf");

        private static void EnsureFontLoaded()
        {
            if (baseFont != null) return;

            // An existing file at this temp path is reused as it is and is not compared with the
            // resource.
            if (!File.Exists(tempFontPath))
            {
                File.WriteAllBytes(tempFontPath, Properties.Resources.calibri);
            }

            baseFont = BaseFont.CreateFont(tempFontPath, BaseFont.IDENTITY_H, true);
        }

        public static Font GetFont(float size = 10f, int style = Font.NORMAL)
        {
            EnsureFontLoaded();

            var key = Tuple.Create(size, style);

            if (!fontCache.ContainsKey(key))
            {
                Font font = new Font(baseFont, size, style);
                fontCache[key] = font;
            }

            return fontCache[key];
        }
    }
}
