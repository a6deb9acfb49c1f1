// STAND-IN FOR iTextSharp, which no registry serves here. It holds only the members that ControlEtabs'
// PdfExporter, PdfHeader and FontManager call, and hands the real PDF writing to PDFsharp 6.2.4 (MIT):
// fonts from the file that BaseFont.CreateFont names, tables laid out in their widths (colspan, padding,
// borders, backgrounds, fixed or minimum heights), text wrapped in its cell, a new page when a row no longer
// fits, the page event on every page, images placed and scaled. Right-to-left runs are written in visual
// order; shaping of joined letters is beyond it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace iTextSharp.text
{
	public interface IElement { }

	public static class Element
	{
		public const int ALIGN_LEFT = 0, ALIGN_CENTER = 1, ALIGN_RIGHT = 2, ALIGN_JUSTIFIED = 3, ALIGN_TOP = 4, ALIGN_MIDDLE = 5, ALIGN_BOTTOM = 6;
	}

	public class Rectangle
	{
		public const int NO_BORDER = 0, TOP = 1, BOTTOM = 2, LEFT = 4, RIGHT = 8, BOX = 15;
		private float _top = 0.5f, _bottom = 0.5f, _left = 0.5f, _right = 0.5f;
		public Rectangle(float width, float height) { Width = width; Height = height; }
		public float Width { get; }
		public float Height { get; }
		public int Border { get; set; } = BOX;
		public BaseColor BackgroundColor { get; set; }
		public float BorderWidthTop { get { return _top; } set { _top = value; Side(TOP, value); } }
		public float BorderWidthBottom { get { return _bottom; } set { _bottom = value; Side(BOTTOM, value); } }
		public float BorderWidthLeft { get { return _left; } set { _left = value; Side(LEFT, value); } }
		public float BorderWidthRight { get { return _right; } set { _right = value; Side(RIGHT, value); } }
		private void Side(int side, float width) { Border = width > 0 ? Border | side : Border & ~side; }
	}

	public static class PageSize
	{
		public static readonly Rectangle A4 = new Rectangle(595, 842);
	}

	public class BaseColor
	{
		public BaseColor(int red, int green, int blue) { Color = XColor.FromArgb(red, green, blue); }
		internal XColor Color { get; }
	}

	public class Font
	{
		public const int NORMAL = 0, BOLD = 1;
		private XFont _font;
		public Font(BaseFont baseFont, float size, int style) { BaseFont = baseFont; Size = size; Style = style; }
		public BaseFont BaseFont { get; }
		public float Size { get; }
		public int Style { get; }
		internal XFont XFont
		{
			get { return _font ?? (_font = new XFont(BaseFont.Family, Size, (Style & BOLD) != 0 ? XFontStyleEx.Bold : XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode))); }
		}
	}

	public class Phrase : IElement
	{
		public Phrase(string text, Font font) { Content = text ?? ""; Font = font; }
		public string Content { get; }
		public Font Font { get; }
	}

	public class Paragraph : Phrase
	{
		public Paragraph(string text) : base(text, null) { }
	}

	public class Image : IElement
	{
		private Image(byte[] data, float width, float height) { Data = data; ScaledWidth = width; ScaledHeight = height; }
		internal byte[] Data { get; }
		public float ScaledWidth { get; private set; }
		public float ScaledHeight { get; private set; }

		public static Image GetInstance(Stream stream)
		{
			var copy = new MemoryStream();
			stream.CopyTo(copy);
			using (var image = XImage.FromStream(new MemoryStream(copy.ToArray())))
				return new Image(copy.ToArray(), image.PixelWidth, image.PixelHeight);
		}

		public void ScaleAbsolute(float width, float height) { ScaledWidth = width; ScaledHeight = height; }

		public void ScaleToFit(float width, float height)
		{
			float scale = Math.Min(width / ScaledWidth, height / ScaledHeight);
			ScaledWidth *= scale;
			ScaledHeight *= scale;
		}
	}

	public class Document
	{
		private PdfDocument _pdf;
		private PdfWriter _writer;
		private float _y;

		public Document(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
		{
			PageSize = pageSize; LeftMargin = marginLeft; RightMargin = marginRight; TopMargin = marginTop; BottomMargin = marginBottom;
		}

		public Rectangle PageSize { get; }
		public float LeftMargin { get; }
		public float RightMargin { get; }
		public float TopMargin { get; }
		public float BottomMargin { get; }

		internal void Attach(PdfWriter writer) { _writer = writer; }

		public void Open()
		{
			_pdf = new PdfDocument();
			NewPage();
		}

		private void NewPage()
		{
			if (_writer.DirectContent.Graphics != null)
			{
				_writer.PageEvent?.OnEndPage(_writer, this);
				_writer.DirectContent.Graphics.Dispose();
			}
			PdfPage page = _pdf.AddPage();
			page.Width = XUnit.FromPoint(PageSize.Width);
			page.Height = XUnit.FromPoint(PageSize.Height);
			_writer.DirectContent.Graphics = XGraphics.FromPdfPage(page);
			_writer.DirectContent.PageHeight = PageSize.Height;
			_writer.PageNumber = _pdf.PageCount;
			_y = PageSize.Height - TopMargin;
		}

		public bool Add(IElement element)
		{
			float width = PageSize.Width - LeftMargin - RightMargin;
			var table = element as PdfPTable;
			if (table != null)
			{
				float tableWidth = table.LockedWidth ? table.TotalWidth : width * table.WidthPercentage / 100f;
				float x = table.HorizontalAlignment == Element.ALIGN_RIGHT ? LeftMargin + width - tableWidth
					: table.HorizontalAlignment == Element.ALIGN_LEFT ? LeftMargin : LeftMargin + (width - tableWidth) / 2;
				foreach (var row in table.Rows(tableWidth))
				{
					if (_y - row.Height < BottomMargin && _y < PageSize.Height - TopMargin)
						NewPage();
					table.DrawRow(row, x, _y, _writer.DirectContent);
					_y -= row.Height;
				}
				return true;
			}
			var phrase = (Phrase)element;
			// This stub draws nothing for a Phrase or Paragraph; it only moves the cursor down 16
			// points per line, unlike iTextSharp, which writes the text onto the page.
			_y -= 16f * Math.Max(1, phrase.Content.Split('\n').Length - 1);
			return true;
		}

		public void Close()
		{
			if (_pdf == null)
				return;
			_writer.PageEvent?.OnEndPage(_writer, this);
			_writer.DirectContent.Graphics.Dispose();
			_pdf.Save(_writer.Stream, false);
			_pdf = null;
		}
	}
}

namespace iTextSharp.text.pdf
{
	public class BaseFont
	{
		public const string IDENTITY_H = "Identity-H";
		private static readonly Dictionary<string, string> Files = new Dictionary<string, string>();

		private BaseFont(string family) { Family = family; }
		internal string Family { get; }

		/// <summary>
		/// The encoding and embedded arguments are ignored here; every font is loaded from the file
		/// and written with Unicode encoding, whereas iTextSharp honours both arguments.
		/// </summary>
		public static BaseFont CreateFont(string path, string encoding, bool embedded)
		{
			lock (Files)
			{
				if (GlobalFontSettings.FontResolver == null)
					GlobalFontSettings.FontResolver = new FileFontResolver();
				string family = "file:" + Path.GetFullPath(path);
				File.ReadAllBytes(path);
				Files[family] = Path.GetFullPath(path);
				return new BaseFont(family);
			}
		}

		private sealed class FileFontResolver : IFontResolver
		{
			public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
			{
				lock (Files)
					return Files.ContainsKey(familyName) ? new FontResolverInfo(familyName, bold, italic) : null;
			}

			public byte[] GetFont(string faceName)
			{
				lock (Files)
					return File.ReadAllBytes(Files[faceName]);
			}
		}
	}

	public class PdfContentByte
	{
		internal XGraphics Graphics;
		internal float PageHeight;
	}

	public class PdfPageEventHelper
	{
		public virtual void OnEndPage(PdfWriter writer, Document document) { }
	}

	public class PdfWriter
	{
		public const int RUN_DIRECTION_LTR = 2, RUN_DIRECTION_RTL = 3;
		private PdfWriter(Stream stream) { Stream = stream; }
		internal Stream Stream { get; }
		public PdfPageEventHelper PageEvent { get; set; }
		public int PageNumber { get; internal set; }
		public PdfContentByte DirectContent { get; } = new PdfContentByte();

		public static PdfWriter GetInstance(Document document, Stream stream)
		{
			var writer = new PdfWriter(stream);
			document.Attach(writer);
			return writer;
		}
	}

	public class PdfPCell : Rectangle
	{
		public PdfPCell(Phrase phrase) : base(0, 0) { Phrase = phrase; }
		public PdfPCell(Image image) : this(image, false) { }
		/// <summary>
		/// The fit argument is ignored in this stub, so the image keeps its scaled size. In
		/// iTextSharp, fit set to true scales the image to the cell's width.
		/// </summary>
		public PdfPCell(Image image, bool fit) : base(0, 0) { Image = image; }
		public PdfPCell(PdfPTable table) : base(0, 0) { Table = table; }
		internal Phrase Phrase { get; }
		internal Image Image { get; }
		internal PdfPTable Table { get; }
		public int Colspan { get; set; } = 1;
		public int HorizontalAlignment { get; set; } = Element.ALIGN_LEFT;
		public int VerticalAlignment { get; set; } = Element.ALIGN_TOP;
		public int RunDirection { get; set; }
		public float FixedHeight { get; set; }
		public float MinimumHeight { get; set; }
		public float PaddingTop { get; set; } = 2;
		public float PaddingBottom { get; set; } = 2;
		public float PaddingLeft { get; set; } = 2;
		public float PaddingRight { get; set; } = 2;
		public float Padding { set { PaddingTop = PaddingBottom = PaddingLeft = PaddingRight = value; } }
	}

	public class PdfPTable : IElement
	{
		private readonly List<PdfPCell> _cells = new List<PdfPCell>();
		private float[] _widths;

		public PdfPTable(int columns) { _widths = Enumerable.Repeat(1f, columns).ToArray(); }
		public float WidthPercentage { get; set; } = 80;
		public float TotalWidth { get; set; }
		public bool LockedWidth { get; set; }
		public int HorizontalAlignment { get; set; } = Element.ALIGN_CENTER;
		public int RunDirection { get; set; }

		public void SetWidths(float[] relativeWidths) { _widths = (float[])relativeWidths.Clone(); }
		public void AddCell(PdfPCell cell) { _cells.Add(cell); }

		internal sealed class Row
		{
			public List<Tuple<PdfPCell, float, float, List<string>>> Cells = new List<Tuple<PdfPCell, float, float, List<string>>>();
			public float Height;
		}

		// Splits the cells into rows, gives each cell its x offset and width, wraps its text and sizes the row.
		internal List<Row> Rows(float totalWidth)
		{
			float sum = _widths.Sum();
			float[] columns = _widths.Select(w => w / sum * totalWidth).ToArray();
			var rows = new List<Row>();
			Row row = null;
			int column = 0;
			foreach (PdfPCell cell in _cells)
			{
				if (row == null || column >= columns.Length) { row = new Row(); rows.Add(row); column = 0; }
				int span = Math.Min(cell.Colspan, columns.Length - column);
				float width = columns.Skip(column).Take(span).Sum();
				float offset = columns.Take(column).Sum();
				if (RunDirection == PdfWriter.RUN_DIRECTION_RTL)
					offset = totalWidth - offset - width;
				column += span;
				if (cell.RunDirection == 0)
					cell.RunDirection = RunDirection;
				float inner = width - cell.PaddingLeft - cell.PaddingRight;
				List<string> lines = cell.Phrase == null ? null : Text.Wrap(cell.Phrase, inner);
				float content = lines != null ? lines.Count * Text.Leading(cell.Phrase)
					: cell.Image != null ? cell.Image.ScaledHeight
					: cell.Table.Rows(inner).Sum(r => r.Height);
				float height = cell.FixedHeight > 0 ? cell.FixedHeight : Math.Max(cell.MinimumHeight, content + cell.PaddingTop + cell.PaddingBottom);
				row.Cells.Add(Tuple.Create(cell, offset, width, lines));
				row.Height = Math.Max(row.Height, height);
			}
			return rows;
		}

		internal void DrawRow(Row row, float x, float top, PdfContentByte canvas)
		{
			XGraphics g = canvas.Graphics;
			float y = canvas.PageHeight - top;
			foreach (var item in row.Cells)
			{
				PdfPCell cell = item.Item1;
				float left = x + item.Item2, width = item.Item3, height = row.Height;
				if (cell.BackgroundColor != null)
					g.DrawRectangle(new XSolidBrush(cell.BackgroundColor.Color), left, y, width, height);
				if ((cell.Border & Rectangle.TOP) != 0) g.DrawLine(new XPen(XColors.Black, cell.BorderWidthTop), left, y, left + width, y);
				if ((cell.Border & Rectangle.BOTTOM) != 0) g.DrawLine(new XPen(XColors.Black, cell.BorderWidthBottom), left, y + height, left + width, y + height);
				if ((cell.Border & Rectangle.LEFT) != 0) g.DrawLine(new XPen(XColors.Black, cell.BorderWidthLeft), left, y, left, y + height);
				if ((cell.Border & Rectangle.RIGHT) != 0) g.DrawLine(new XPen(XColors.Black, cell.BorderWidthRight), left + width, y, left + width, y + height);
				float inner = width - cell.PaddingLeft - cell.PaddingRight;
				float content = item.Item4 != null ? item.Item4.Count * Text.Leading(cell.Phrase)
					: cell.Image != null ? cell.Image.ScaledHeight : cell.Table.Rows(inner).Sum(r => r.Height);
				float free = height - cell.PaddingTop - cell.PaddingBottom - content;
				float contentTop = y + cell.PaddingTop + (cell.VerticalAlignment == Element.ALIGN_MIDDLE ? free / 2 : cell.VerticalAlignment == Element.ALIGN_BOTTOM ? free : 0);
				if (item.Item4 != null)
					Text.Draw(g, cell.Phrase, item.Item4, left + cell.PaddingLeft, contentTop, inner, cell.HorizontalAlignment, cell.RunDirection);
				else if (cell.Image != null)
				{
					float imageLeft = left + cell.PaddingLeft + (cell.HorizontalAlignment == Element.ALIGN_CENTER ? (inner - cell.Image.ScaledWidth) / 2
						: cell.HorizontalAlignment == Element.ALIGN_RIGHT ? inner - cell.Image.ScaledWidth : 0);
					using (var image = XImage.FromStream(new MemoryStream(cell.Image.Data)))
						g.DrawImage(image, imageLeft, contentTop, cell.Image.ScaledWidth, cell.Image.ScaledHeight);
				}
				else
				{
					float nested = canvas.PageHeight - contentTop;
					foreach (var nestedRow in cell.Table.Rows(inner))
					{
						cell.Table.DrawRow(nestedRow, left + cell.PaddingLeft, nested, canvas);
						nested -= nestedRow.Height;
					}
				}
			}
		}

		public float WriteSelectedRows(int rowStart, int rowEnd, float xPos, float yPos, PdfContentByte canvas)
		{
			var rows = Rows(TotalWidth);
			if (rowEnd < 0 || rowEnd > rows.Count) rowEnd = rows.Count;
			foreach (var row in rows.Skip(rowStart).Take(rowEnd - rowStart))
			{
				DrawRow(row, xPos, yPos, canvas);
				yPos -= row.Height;
			}
			return yPos;
		}
	}

	public class ColumnText
	{
		private readonly PdfContentByte _canvas;
		private Phrase _phrase;
		private float _left, _bottom, _right, _top, _leading;
		private int _alignment;

		public ColumnText(PdfContentByte canvas) { _canvas = canvas; }
		public int RunDirection { get; set; }

		public void SetSimpleColumn(Phrase phrase, float llx, float lly, float urx, float ury, float leading, int alignment)
		{
			_phrase = phrase; _left = llx; _bottom = lly; _right = urx; _top = ury; _leading = leading; _alignment = alignment;
		}

		public int Go()
		{
			// Each call wraps and draws the whole phrase from its start. iTextSharp's ColumnText
			// instead consumes the text it has written, so a later Go continues with what is left.
			var lines = Text.Wrap(_phrase, _right - _left);
			int fit = Math.Max(1, (int)((_top - _bottom) / Math.Max(1, _leading)));
			Text.Draw(_canvas.Graphics, _phrase, lines.Take(fit).ToList(), _left, _canvas.PageHeight - _top, _right - _left, _alignment, RunDirection, _leading);
			return lines.Count > fit ? 2 : 1;
		}
	}

	internal static class Text
	{
		private static readonly XGraphics Measure = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
		private const string Strong = @"A-Za-z0-9\u06F0-\u06F9\u0660-\u0669";
		private static readonly Regex Runs = new Regex("[" + Strong + "](?:[" + Strong + @" ./:\-_%+=?&#]*[" + Strong + "])?|[^" + Strong + "]+");

		internal static float Leading(Phrase phrase) { return phrase.Font.Size * 1.5f; }

		private static double Width(string text, Font font)
		{
			lock (Measure)
				return Measure.MeasureString(text, font.XFont).Width;
		}

		// Breaks the phrase's text into lines that fit the width (by words, or by characters for a long word).
		internal static List<string> Wrap(Phrase phrase, float width)
		{
			var lines = new List<string>();
			foreach (string paragraph in phrase.Content.Replace("\r", "").Split('\n'))
			{
				string line = "";
				foreach (string word in paragraph.Split(' '))
				{
					string candidate = line.Length == 0 ? word : line + " " + word;
					if (Width(candidate, phrase.Font) <= width || line.Length == 0 && word.Length <= 1)
					{
						line = candidate;
						continue;
					}
					if (line.Length > 0)
						lines.Add(line);
					line = word;
					while (line.Length > 1 && Width(line, phrase.Font) > width)
					{
						int cut = line.Length - 1;
						while (cut > 1 && Width(line.Substring(0, cut), phrase.Font) > width) cut--;
						lines.Add(line.Substring(0, cut));
						line = line.Substring(cut);
					}
				}
				lines.Add(line);
			}
			return lines;
		}

		// Reorders a right-to-left line into visual order: runs reversed, letters of the RTL runs reversed and mirrored.
		internal static string Visual(string line)
		{
			var runs = Runs.Matches(line).Cast<Match>().Select(m => m.Value).Reverse();
			var result = new StringBuilder();
			foreach (string run in runs)
			{
				if (Regex.IsMatch(run, "^[" + Strong + "]"))
				{
					result.Append(run);
					continue;
				}
				for (int i = run.Length - 1; i >= 0; i--)
				{
					char c = run[i];
					int mirror = "()[]«»".IndexOf(c);
					result.Append(mirror < 0 ? c : ")(][»«"[mirror]);
				}
			}
			return result.ToString();
		}

		internal static void Draw(XGraphics g, Phrase phrase, List<string> lines, float left, float top, float width, int alignment, int direction, float leading = 0)
		{
			bool rtl = direction == PdfWriter.RUN_DIRECTION_RTL;
			if (rtl && alignment != Element.ALIGN_CENTER)
				alignment = alignment == Element.ALIGN_RIGHT ? Element.ALIGN_LEFT : Element.ALIGN_RIGHT;
			if (leading <= 0)
				leading = Leading(phrase);
			var brush = XBrushes.Black;
			foreach (string logical in lines)
			{
				string line = rtl ? Visual(logical) : logical;
				double w = Width(line, phrase.Font);
				// ALIGN_JUSTIFIED falls through to left alignment here, unlike iTextSharp, which
				// spreads the words across the line.
				double x = alignment == Element.ALIGN_CENTER ? left + (width - w) / 2 : alignment == Element.ALIGN_RIGHT ? left + width - w : left;
				g.DrawString(line, phrase.Font.XFont, brush, x, top + (leading - phrase.Font.Size) / 2, XStringFormats.TopLeft);
				top += leading;
			}
		}
	}
}
