/*
 * Overlays a reference plan and the model's elements for one story on one auto-fitted canvas, with
 * wheel zoom, drag panning and double-click reset. Plan polygons are rotated and shifted by
 * Mapping before fitting, while element points are used as given. Plan, Model and Mapping must all
 * be set before anything beyond the header text is drawn.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ControlEtabs
{
	internal sealed class OverlayCanvas : Control
	{
		public JToken  Plan;
		public JObject Model;
		public ReferenceDrawing Mapping;
		private float _zoom = 1;
		private PointF _pan;
		private Point _last;

		public OverlayCanvas()
		{
			DoubleBuffered = true;
			BackColor = Color.White;
			// Each wheel notch multiplies zoom by 1.25 or 0.8, clamped to 1..20, so it never zooms
			// out past the fitted view.
			MouseWheel += (s, e) => { _zoom = Math.Max(1, Math.Min(20, _zoom * (e.Delta > 0 ? 1.25f : .8f))); Invalidate(); };
			MouseDown += (s, e) => { Focus(); _last = e.Location; Capture = true; };
			MouseMove += (s, e) => { if (e.Button == MouseButtons.Left) { _pan.X += e.X - _last.X; _pan.Y += e.Y - _last.Y; _last = e.Location; Invalidate(); } };
			MouseUp += (s, e) => { Capture = false; };
			DoubleClick += (s, e) => ResetView();
		}

		public void ResetView() { _zoom = 1; _pan = PointF.Empty; Invalidate(); }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawString("نارنجی: نقشه | آبی: ETABS | چرخ ماوس: بزرگ‌نمایی؛ کشیدن: حرکت؛ دوبار کلیک: بازنشانی", Font, Brushes.DimGray, 8, 4);
			if (Plan == null || Model == null || Mapping == null) return;
			double angle = Mapping.rotation * Math.PI / 180, c = Math.Cos(angle), s = Math.Sin(angle);
			// Rotates by Mapping.rotation degrees about the origin, then translates; at 90
			// degrees, (1,0) maps to (dx, 1+dy).
			Func<JToken, double[]> transform = p => new[] { c * (double)p[0] - s * (double)p[1] + Mapping.dx, s * (double)p[0] + c * (double)p[1] + Mapping.dy };
			var drawings = Plan.Children<JProperty>().SelectMany(p => p.Value).Select(poly => poly.Select(transform).ToList()).ToList();
			var etabs = Model["elements"].Where(item => (string)item["story"] == Mapping.story).Select(item => item["points"].Select(p => new[] { (double)p[0], (double)p[1] }).ToList()).ToList();
			var all = drawings.Concat(etabs).SelectMany(p => p).ToList();
			if (all.Count == 0 || Width < 60 || Height < 60) return;
			double minX = all.Min(p => p[0]), minY = all.Min(p => p[1]);
			// The minimum of 1 keeps a zero-size extent, such as a single point, from making the
			// scale infinite.
			double width = Math.Max(1, all.Max(p => p[0]) - minX), height = Math.Max(1, all.Max(p => p[1]) - minY);
			// Leaves 40 px of width and 65 px of height (the 30 px header band plus margin) around
			// the fitted extent.
			double scale = Math.Min((Width - 40) / width, (Height - 65) / height) * _zoom;
			// Centres the extent below the header band and flips Y so larger model Y values appear
			// higher on screen.
			Func<double[], PointF> point = p => new((float)(Width / 2d + (p[0] - minX - width / 2) * scale) + _pan.X,
				(float)(30 + (Height - 30) / 2d - (p[1] - minY - height / 2) * scale) + _pan.Y);
			e.Graphics.SetClip(new Rectangle(0, 30, Width, Math.Max(0, Height - 30)));
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			using var orange = new Pen(WorkflowTheme.Orange, 2);
			using var blue = new Pen(Color.FromArgb(30, 100, 165), 1.5f);
			foreach (var poly in drawings.Where(p => p.Count >= 3)) e.Graphics.DrawPolygon(orange, poly.Select(point).ToArray());
			// A 6 px circle marks each element's second point.
			foreach (var line in etabs) { e.Graphics.DrawLines(blue, line.Select(point).ToArray()); PointF q = point(line[1]); e.Graphics.DrawEllipse(blue, q.X - 3, q.Y - 3, 6, 6); }
		}
	}
}
