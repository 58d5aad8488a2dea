/*
 * Turns up to six phasors, three voltages and three currents, into a PNG byte array. The MagPhase
 * overload packs each phasor as (angle in degrees, magnitude) and derives a radius from the image
 * size. The vector overload then gets a bitmap from DrawVectorDiagram, encodes it and disposes it.
 * DrawVectorDiagram scales each group, paints the ringed disc and axes, and passes each enabled
 * phasor to VectorDrawer. VectorDrawer gets the same Width and Height, so its arrows start at the
 * disc centre.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SkiaSharp;
using System.Numerics;

namespace Tordenia.Drawing.VectorDiagram
{
	public partial class VectorDiagramGenerator : IVectorDiagramGenerator
	{
		/// <summary>
		/// Defaults kept by the parameterless constructor; Width and Height size the bitmap and fix
		/// the centre every shape is drawn around.
		/// </summary>
		public int Height { get; set; } = 1020;
		public int Width { get; set; } = 1020;
		public VectorDiagramGenerator(int height, int width)
		{
			Height = height;
			Width = width;
		}

		public VectorDiagramGenerator()
		{
		}

		/// <summary>
		/// Paints a black disc of radius plus borderThickness, then a white disc of radius over it,
		/// so only a ring of borderThickness stays black; the axes go on last so the white fill
		/// does not cover them.
		/// </summary>
		private void DrawBackground(SKBitmap image, float radius = 125f, float borderThickness = 3, float guideLineThickness = 1)
		{
			using (var canvas = new SKCanvas(image))
			{
				var paint = new SKPaint()
				{
					Color = SKColors.Black,
					IsAntialias = true,
					Style = SKPaintStyle.Fill
				};

				canvas.DrawCircle(Width / 2f, Height / 2f, radius + borderThickness, paint);

				paint = new SKPaint()
				{
					Color = SKColors.White,
					IsAntialias = true,
					Style = SKPaintStyle.Fill
				};

				canvas.DrawCircle(Width / 2f, Height / 2f, radius, paint);

				paint = new SKPaint()
				{
					StrokeWidth = guideLineThickness,
					Color = SKColors.Black,
					IsAntialias = true,
					Style = SKPaintStyle.Fill
				};

				// Integer division: for an odd Width such as 1021 the axes meet at 510, while the
				// discs centre on 510.5.
				var centerX = Width / 2;
				var centerY = Height / 2;

				var yGuideLine_p = new SKPoint(centerX, centerY + radius);
				var yGuideLine_n = new SKPoint(centerX, centerY - radius);
				var xGuideLine_p = new SKPoint(centerX + radius, centerY);
				var xGuideLine_n = new SKPoint(centerX - radius, centerY);
				canvas.DrawLine(yGuideLine_p, yGuideLine_n, paint);
				canvas.DrawLine(xGuideLine_p, xGuideLine_n, paint);
			}
		}

		/// <summary>
		/// Returns a new bitmap that the caller owns and must dispose.
		/// </summary>
		private SKBitmap DrawVectorDiagram(Vector2 va_vec, Vector2 vb_vec, Vector2 vc_vec, Vector2 ia_vec, Vector2 ib_vec, Vector2 ic_vec, float radius, bool va_enabled = true, bool vb_enabled = true, bool vc_enabled = true, bool ia_enabled = true, bool ib_enabled = true, bool ic_enabled = true)
		{
			var vecs = new List<Vector2>() { va_vec, vb_vec, vc_vec, ia_vec, ib_vec, ic_vec };
			// Index j lines up across vecs, colors, namesOfSamples and renderEnabled: 0 to 2 are
			// voltages, 3 to 5 currents, with one colour per phase.
			var colors = new List<SKColor>() { SKColors.Red, SKColors.Yellow, SKColors.Blue, SKColors.Red, SKColors.Yellow, SKColors.Blue };
			var namesOfSamples = new List<string>() { "Va", "Vb", "Vc", "Ia", "Ib", "Ic" };
			// Y holds the magnitude, so each group is scaled against its own largest magnitude:
			// the first three for voltages, the last three for currents.
			var voltageMagnitudeMax = vecs.Take(3).Max(c => c.Y);
			var currentMagnitudeMax = vecs.TakeLast(3).Max(c => c.Y);

			for (var j = 0; j < vecs.Count; j++)
			{
				// Voltages reach the full radius and currents half of it; with a maximum of 230
				// and radius 250, a 115 V phase draws 125 px long. An all-zero group draws at
				// zero length.
				if (j <= 2)
					vecs[j] = new Vector2(vecs[j].X, voltageMagnitudeMax == 0 ? 0 : vecs[j].Y / voltageMagnitudeMax * radius);
				else
					vecs[j] = new Vector2(vecs[j].X, currentMagnitudeMax == 0 ? 0 : vecs[j].Y / currentMagnitudeMax * (radius / 2));
			}

			var renderEnabled = new List<bool>() { va_enabled, vb_enabled, vc_enabled, ia_enabled, ib_enabled, ic_enabled };

			var diagramImage = new SKBitmap(Width, Height, false);

			DrawBackground(diagramImage, radius, 3, 1);

			var vectorDrawer = new VectorDrawer(diagramImage)
			{
				Width = Width,
				Height = Height
			};

			var i = 0;

			foreach (var vec in vecs)
			{
				if (renderEnabled[i])
				{
					// Currents (i > 2) get the bold stroke, 8 + 8 = 16 px against 8; labels sit 32
					// px beside the tip in 64 px text.
					vectorDrawer.DrawVector(vec, colors[i], i > 2, namesOfSamples[i], 32, 0, 64);
				}

				i++;
			}

			return diagramImage;
		}

		public byte[] DrawVectorToByteArray(Vector2 va_vec, Vector2 vb_vec, Vector2 vc_vec, Vector2 ia_vec, Vector2 ib_vec, Vector2 ic_vec, float radius, bool va_enabled = true, bool vb_enabled = true, bool vc_enabled = true, bool ia_enabled = true, bool ib_enabled = true, bool ic_enabled = true)
		{
			// The bitmap, image and encoded data are all disposed before returning; only the
			// copied bytes leave the method.
			using (var diagram = DrawVectorDiagram(va_vec, vb_vec, vc_vec, ia_vec, ib_vec, ic_vec, radius, va_enabled, vb_enabled, vc_enabled, ia_enabled, ib_enabled, ic_enabled))
			using (var finalImage = SKImage.FromBitmap(diagram))
			{
				using (var data = finalImage.Encode(SKEncodedImageFormat.Png, 100))
				{
					using (var ms = new MemoryStream())
					{
						data.SaveTo(ms);
						return ms.ToArray();
					}
				}
			}
		}

		public byte[] DrawVectorToByteArray(ObveDex.Model.IPhaseValueSet<Zaldefen.Common.Math.MagPhase> voltage, ObveDex.Model.IPhaseValueSet<Zaldefen.Common.Math.MagPhase> current, ObveDex.Model.IPhaseValueSet<bool> voltageEnabled, ObveDex.Model.IPhaseValueSet<bool> currentEnabled)
		{
			// Each phasor goes in as (phase in degrees, magnitude); the voltage radius fills the image less its border.
			Vector2 ToVec(Zaldefen.Common.Math.MagPhase v) => new Vector2((float)v.Phase, (float)v.Magnitude);
			// With the default 1020 by 1020, the radius is 510 - 5 = 505, and the 3 px border
			// drawn around it ends 508 px from the centre.
			return DrawVectorToByteArray(ToVec(voltage.Phase1), ToVec(voltage.Phase2), ToVec(voltage.Phase3), ToVec(current.Phase1), ToVec(current.Phase2), ToVec(current.Phase3),
				Math.Min(Width, Height) / 2f - 5, voltageEnabled.Phase1, voltageEnabled.Phase2, voltageEnabled.Phase3, currentEnabled.Phase1, currentEnabled.Phase2, currentEnabled.Phase3);
		}

		/// <summary>
		/// Draws arrows onto the bitmap it is given; each DrawVector call opens and disposes its
		/// own canvas and returns this, so calls can chain.
		/// </summary>
		private class VectorDrawer
		{
			private SKBitmap? Image { get; set; }
			public float Width { get; set; }
			public float Height { get; set; }
			public int Stroke_Width { get; set; } = 8;
			public float Radius { get; set; } = 250f;
			public int Bold_Pixel_Addon { get; set; } = 8;
			public float Degree_From_Body { get; set; } = 45f;

			public float Arrow_Arm_X { get; set; } = 30;
			public float Arrow_Arm_Y { get; set; } = 30;

			public VectorDrawer(SKBitmap image)
			{
				Image = image;
			}

			public VectorDrawer DrawVector(Vector2 toDraw, SKColor color, bool isBold = false, string vectorName = "", float xTextOffset = 5, float yTextOffset = 0, float fontSize = 12)
			{
				using (var c = new SKCanvas(Image))
				{
					var paint = new SKPaint()
					{
						Color = color,
						StrokeWidth = isBold ? Stroke_Width + Bold_Pixel_Addon : Stroke_Width,
						IsAntialias = true,
						Style = SKPaintStyle.Fill
					};

					var points = GetLinePoints(toDraw);

					DrawLines(c, points, paint);

					paint = new SKPaint()
					{
						Color = SKColors.Black,
						TextSize = fontSize,
						IsAntialias = true,
						TextAlign = SKTextAlign.Center,
						Typeface = SKTypeface.FromFamilyName("Arial")
					};

					// The label moves to the other side of the tip once it would pass the middle;
					// this compares against Width, so it lines up with the horizontal centre.
					var adjustedXTextOffset = points[1].X + xTextOffset > (Width / 2) ? points[1].X - xTextOffset : points[1].X + xTextOffset;

					// Text is centred on the anchor's X, and the anchor's Y is the baseline, set
					// at the tip's height plus yTextOffset.
					var textAnchor = new SKPoint(adjustedXTextOffset, points[1].Y + yTextOffset);

					c.DrawText(vectorName, textAnchor, paint);
				}

				return this;
			}

			/// <summary>
			/// Joins each point to the next, so the list is drawn as one open path; fewer than two
			/// points draws nothing.
			/// </summary>
			private void DrawLines(SKCanvas canvas, List<SKPoint> points, SKPaint brush)
			{
				if (points.Count < 2)
					return;

				for (var i = 1; i < points.Count; i++)
				{
					canvas.DrawLine(points[i - 1], points[i], brush);
				}
			}

			private float DegreesToRadians(float toConvert)
			{
				return toConvert * (MathF.PI / 180f);
			}

			/// <summary>
			/// Builds centre, tip, first arm end, tip again, second arm end; y grows downward, so
			/// positive angles turn clockwise on screen. With centre (510, 510), angle 0 and length
			/// 100, the tip is (610, 510), and the arms, 30 px back at 45 degrees either side,
			/// round to (589, 489) and (589, 531).
			/// </summary>
			private List<SKPoint> GetLinePoints(Vector2 toDraw)
			{
				var points = new List<Vector2>();
				var arrowAngle = Degree_From_Body;
				var arrowArmX = Arrow_Arm_X;
				var arrowArmY = Arrow_Arm_Y;

				var center = new Vector2(Width / 2f, Height / 2f);

				points.Add(center);

				var vectorEnd = new Vector2(center.X + MathF.Cos(DegreesToRadians(toDraw.X)) * toDraw.Y, center.Y + MathF.Sin(DegreesToRadians(toDraw.X)) * toDraw.Y);

				points.Add(vectorEnd);

				// draw the side points of the arrow head, left and right of the tip.

				var armEndX = 0f;
				var armEndY = 0f;
				var radians = DegreesToRadians(toDraw.X);

				armEndX = vectorEnd.X - MathF.Cos((radians + (arrowAngle * (MathF.PI / 180)))) * arrowArmX;
				armEndY = vectorEnd.Y - MathF.Sin((radians + (arrowAngle * (MathF.PI / 180)))) * arrowArmY;
				points.Add(new Vector2(armEndX, armEndY));

				armEndX = vectorEnd.X - MathF.Cos((radians + -arrowAngle * (MathF.PI / 180))) * arrowArmX;
				armEndY = vectorEnd.Y - MathF.Sin((radians + -arrowAngle * (MathF.PI / 180))) * arrowArmY;
				// The tip is added again so the path steps back from the first arm to the tip
				// before drawing the second arm.
				points.Add(vectorEnd);
				points.Add(new Vector2(armEndX, armEndY));

				return ExtractPoints(points);
			}

			private List<SKPoint> ExtractPoints(List<Vector2> toExtract)
			{
				// Rounds each coordinate to a whole pixel.
				return toExtract.Select(c => new SKPoint(MathF.Round(c.X), MathF.Round(c.Y))).ToList();
			}
		}
	}
}
