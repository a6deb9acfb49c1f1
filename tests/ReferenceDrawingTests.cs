/*
 * Checks the ReferenceDrawings helpers. PreviewAsync reads DXF plans through the local server
 * using an API key, and ReadModelWithExecutableAsync reads stories and elements from a model.
 * Validate and Package work on drawings confirmed against a model by SHA-256 hashes of both files.
 * Confirmed builds that confirmed list and is shared with ExportTests so a full export includes
 * drawings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using static ControlEtabs.Tests.Env;

namespace ControlEtabs.Tests
{
	public class ReferenceDrawingTests
	{
		/// <summary>
		/// Takes the layer map that a new ReferenceDrawing starts with, so every preview here uses
		/// the same layers.
		/// </summary>
		private static readonly Dictionary<string, string> Layers = new ReferenceDrawing().layers;

		private static Task<JObject> Preview(string path, string key = ApiKey)
		{
			return ReferenceDrawings.PreviewAsync(path, Layers, key, CancellationToken.None);
		}

		// A confirmed match of the example drawing to the example model, as the dialog saves it.
		internal static List<ReferenceDrawing> Confirmed(string model, string drawing)
		{
			// Elevations 3.2 and 6.4 m match the two plans the preview reads, and both hashes are
			// taken now, so a later change to either file makes Validate fail.
			return new[] { Tuple.Create("Story1", 3.2), Tuple.Create("Story2", 6.4) }.Select(s => new ReferenceDrawing
			{
				story = s.Item1, elevation_m = s.Item2, tolerance = 20, confirmed = true, dx = -100000, dy = -50000,
				LocalPath = drawing, sha256 = ReferenceDrawings.Hash(drawing), ModelHash = ReferenceDrawings.Hash(model)
			}).ToList();
		}

		[Fact]
		public async Task PreviewReadsEachPlanAndRefusesWhatItCannotRead()
		{
			JObject preview = await Preview(Example("plans.dxf"));
			var plans = preview["plans"].ToList();
			// Plans come back ordered by elevation, with polygons grouped under each layer kind.
			Assert.Equal(new[] { 3.2, 6.4 }, plans.Select(p => (double)p["elevation_m"]));
			Assert.Equal(4, plans[0]["polygons"]["column"].Count());
			Assert.Single(plans[1]["polygons"]["wall"]);
			Assert.Equal(99500.0, (double)plans[0]["polygons"]["outline"][0][0][0]);

			string noUnits = Path.Combine(Root, "nounits.dxf");
			// Swapping out the $INSUNITS header entry leaves the DXF with no units setting, which
			// the preview must refuse with a message naming INSUNITS.
			File.WriteAllText(noUnits, File.ReadAllText(Example("plans.dxf")).Replace("$INSUNITS\n70\n4", "$ACADVER\n1\nAC1015"));
			Assert.Contains("INSUNITS", (await Assert.ThrowsAsync<InvalidOperationException>(() => Preview(noUnits))).Message);
			string dwg = Path.Combine(Root, "plans.dwg");
			// A .dwg file, even with a text body, is refused with a message naming DWG.
			File.WriteAllText(dwg, "AC1032 binary");
			Assert.Contains("DWG", (await Assert.ThrowsAsync<InvalidOperationException>(() => Preview(dwg))).Message);
			// A blank key and a key the server rejects must give two different messages.
			Assert.Contains("کلید API", (await Assert.ThrowsAsync<InvalidOperationException>(() => Preview(Example("plans.dxf"), " "))).Message);
			Assert.Contains("کلید API معتبر نیست", (await Assert.ThrowsAsync<InvalidOperationException>(() => Preview(Example("plans.dxf"), "wrong"))).Message);
		}

		[Fact]
		public async Task CaptureReadsTheModelsColumnsBeamsAndStories()
		{
			JObject model = await ReferenceDrawings.ReadModelWithExecutableAsync(Model(), Etabs);
			Assert.Equal(new[] { 0, 3.2, 6.4 }, model["story_definitions"].Select(s => (double)s["elevation_m"]));
			var elements = model["elements"].ToList();
			// The model holds eight unprojected columns and eight beams, and the four projected
			// elements all sit on the Base story.
			Assert.Equal(8, elements.Count(e => (string)e["kind"] == "column" && e["base_projection"] == null));
			Assert.Equal(8, elements.Count(e => (string)e["kind"] == "beam"));
			var projected = elements.Where(e => e["base_projection"] != null).ToList();
			Assert.Equal(4, projected.Count);
			Assert.All(projected, e => Assert.Equal("Base", (string)e["story"]));
			// The third coordinate, 3200, equals the 3.2 m Story1 elevation times 1000.
			Assert.Equal(new[] { 6000.0, 5000.0, 3200.0 }, elements.First(e => (string)e["id"] == "C3-Story1")["points"][1].Select(v => (double)v));
		}

		[Fact]
		public void ValidatePackagesAConfirmedDrawingAndBlocksOnceItChanges()
		{
			string model = Model(), drawing = Path.Combine(Root, Guid.NewGuid().ToString("N") + ".dxf"), root = Path.Combine(Root, Guid.NewGuid().ToString("N"));
			File.Copy(Example("plans.dxf"), drawing);
			var drawings = Confirmed(model, drawing);
			// Validate returns null when the drawings still match.
			Assert.Null(ReferenceDrawings.Validate(drawings, model));
			ReferenceDrawings.Package(root, drawings, model);
			var manifest = JObject.Parse(File.ReadAllText(Path.Combine(root, "ReferenceDrawings", "manifest.json")));
			Assert.Equal(new[] { "Story1", "Story2" }, manifest["drawings"].Select(d => (string)d["story"]));
			Assert.Equal(drawings[0].sha256, (string)manifest["drawings"][0]["sha256"]);
			// The manifest points at the copy inside the package and omits LocalPath, so no path
			// from this machine is carried along.
			Assert.Equal("ReferenceDrawings/drawing.dxf", (string)manifest["drawings"][0]["source"]);
			Assert.Null(manifest["drawings"][0]["LocalPath"]);
			Assert.True(File.Exists(Path.Combine(root, "ReferenceDrawings", "drawing.dxf")));

			// Appending bytes changes the drawing's hash, so Validate now returns a message and
			// Package throws instead of writing the package.
			File.AppendAllText(drawing, "999\nchanged\n");
			Assert.Contains("فایل نقشه تغییر کرده", ReferenceDrawings.Validate(drawings, model));
			Assert.Throws<InvalidOperationException>(() => ReferenceDrawings.Package(Path.Combine(root, "again"), drawings, model));
		}
	}
}
