/*
 * Paints one ruler frame onto a caller-supplied Graphics. The layout properties and Font must be
 * set before Draw is called. Draw measures the character width, then paints the background, the
 * gray area past the last marker, the ticks, the markers and the mouse line, in that order, so
 * later layers cover earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DataImportExport
{
	public class RulerDrawer : IDisposable
	{
		private readonly Graphics g;
		private readonly List<int> points;
		private int charWidth;
		/// <summary>
		/// One-pixel black image stamped for minor ticks.
		/// </summary>
		private readonly Bitmap blackDot = new Bitmap(1, 1);

		public RulerDrawer(Graphics g, List<int> points)
		{
			this.g = g;
			this.points = points;
			blackDot.SetPixel(0, 0, Color.Black);
		}

		public bool IsRightToLeft { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public int Offset { get; set; }
		public int MouseX { get; set; }
		public bool IsMouseOver { get; set; }
		public Font Font { get; set; }

		public void Draw()
		{
			InitDrawing();
			DrawBackground();
			DrawDisabledArea();
			DrawTicks();
			DrawPoints();
			DrawMouseLocation();
		}

		public void Dispose()
		{
			// Only the dot bitmap is owned here; the Graphics, Font and point list belong to the
			// caller.
			blackDot.Dispose();
		}

		void InitDrawing()
		{
			// Truncated to whole pixels to match Ruler's click mapping.
			charWidth = (int) g.MeasureString(".", Font, 1000, StringFormat.GenericTypographic).Width;
		}

		void DrawTicks()
		{
			// The number of whole character positions that fit after the offset. With Width 400,
			// Offset 10 and charWidth 8, positions 0 to 47 are drawn.
			var maxX = (Width - Offset)/charWidth;

			for (var pos = 0; pos < maxX; pos++)
			{
				var tickX = pos * charWidth + Offset;
				if (IsRightToLeft)
					tickX = Width - tickX;
				var tickY = Height/2;

				// Every tenth position gets a centred number, every fifth a short line a quarter
				// of the half-height above and below the middle, and the rest a single dot.
				if (pos%10 == 0)
				{
					//Draw number

					using (var smallFont = new Font(FontFamily.GenericMonospace, 10))
					{
						var numString = pos.ToString();
						var stringSize = g.MeasureString(numString, smallFont, 1000, StringFormat.GenericTypographic);


						g.DrawString(numString, smallFont, Brushes.Black, tickX - stringSize.Width/2, tickY - stringSize.Height/2);
					}
				}
				else if (pos%5 == 0)
				{
					//Kort streg
					var h = tickY/4;
					g.DrawLine(Pens.Black, tickX, tickY - h, tickX, tickY + h);
				}
				else
				{
					//Punkt
					g.DrawImageUnscaled(blackDot, tickX, tickY);
				}
			}
		}

		void DrawPoints()
		{
			for (var i = 0; i < points.Count; i++)
			{
				var point = points[i];
				var knobSize = 6;

				var knobY = Height - 8;
				var x = point*charWidth + Offset;

				if (IsRightToLeft)
					x = Width - x;

				//Draw only line for last position.
				if (i < points.Count - 1)
				{
					g.DrawLine(Pens.Black, x, Height - 2, x, Height);
					g.FillEllipse(Brushes.Red, x - knobSize/2, knobY, knobSize, knobSize);
					g.DrawEllipse(Pens.Black, x - knobSize/2, knobY, knobSize, knobSize);
				}
				else
				{
					g.DrawLine(Pens.DarkGray, x, 0, x, Height);
				}
			}
		}

		private void DrawMouseLocation()
		{
			if (IsMouseOver)
			{
				g.DrawLine(Pens.Red, MouseX, 0, MouseX, Height);
			}
		}

		void DrawBackground()
		{
			g.FillRectangle(Brushes.White, 0, 0, Width, Height);
		}

		void DrawDisabledArea()
		{
			//Find out in which area of the window the user cannot put new points.

			if (points.Count > 0)
			{
				var disabledFrom = points[points.Count - 1]*charWidth + Offset;
				var disabledWidth = Width - disabledFrom;

				if (IsRightToLeft)
				{
					disabledFrom = Width - disabledFrom;
					// When mirrored, the area runs from the left edge to the last marker, so its
					// width equals its mirrored x.
					disabledWidth = disabledFrom;
				}

				if (disabledWidth > 0)
				{
					if (IsRightToLeft)
						g.FillRectangle(Brushes.LightGray, 0, 0, disabledWidth, Height);
					else
					{
						g.FillRectangle(Brushes.LightGray, disabledFrom, 0, disabledWidth, Height);
					}
				}
			}
		}
	}
}
