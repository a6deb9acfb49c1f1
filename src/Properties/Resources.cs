using System.Drawing;
using System.IO;

namespace ControlEtabs.Properties
{
    internal static class Resources
    {
        // The report font (calibri) and the logo are the embedded font and brand image.
        internal static byte[] calibri
        {
            get
            {
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("ControlEtabs.Fonts.IRANSans.Regular.ttf"))
                using (MemoryStream copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    return copy.ToArray();
                }
            }
        }

        internal static Bitmap Logo
        {
            get
            {
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("ControlEtabs.ZaldevanLogo.png"))
                using (Image image = Image.FromStream(stream))
                    return new Bitmap(image);
            }
        }
    }
}
