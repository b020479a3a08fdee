/*
 * A ruler control that maps pixel columns to character positions and lets the user click to toggle
 * marker positions before the last one, which serves as a fixed end marker. Every change to the
 * marker list raises PointsChanged and repaints. The control repaints immediately on mouse
 * movement, enter, leave and resize, as well as on paint. Each repaint measures the character
 * width, has a RulerDrawer paint into an off-screen bitmap and copies that bitmap onto the
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataImportExport
{
	public class Ruler : UserControl
	{
		public event EventHandler PointsChanged;
		private Point mouseLocation;
		readonly Font font;
		/// <summary>
		/// Set only during a repaint, so click mapping uses the character width from the most
		/// recent paint.
		/// </summary>
		private SizeF fontSize;
		/// <summary>
		/// Pixel position of character position 0; in right-to-left mode it is measured from the
		/// right edge.
		/// </summary>
		private int offset;
		private bool isMouseOver;

		public Ruler()
		{
			font = new Font(FontFamily.GenericMonospace, 10);
			InitializeComponent();
			MouseClick += OnMouseClick;
			MouseLeave += OnMouseLeave;
			MouseEnter += OnMouseEnter;
		}

		private void OnMouseEnter(object sender, EventArgs e)
		{
			isMouseOver = true;
			Redraw();
		}

		private void OnMouseLeave(object sender, EventArgs e)
		{
			isMouseOver = false;
			Redraw();
		}

		public SizeF FontSize => fontSize;

		/// <summary>
		/// Kept sorted ascending and free of duplicates by the click, add and remove paths.
		/// </summary>
		private List<int> points = new List<int>();

		private void OnMouseClick(object sender, MouseEventArgs e)
		{
			int x;
			if (RightToLeft == RightToLeft.Yes)
				x = ClientSize.Width - e.X - offset;
			else
				x = e.X - offset;
			// The width is truncated to a whole pixel before dividing. With offset 10 and width
			// 8.6 (8), a click at X=50 gives (50-10)/8 = 5.
			var newPointAt = (int) Math.Round(x / (float) (int) fontSize.Width);

			// Clicks at or beyond the last marker, or on an empty list, are ignored, so the end
			// marker can neither move nor be removed here.
			if (points.Count == 0 || newPointAt >= points[points.Count - 1])
			{
				return;
			}

			if (!points.Contains(newPointAt))
			{
				points.Add(newPointAt);
			}
			//Toggle on and off
			else
			{
				points.Remove(newPointAt);
			}
			points.Sort();
			OnPointsChanged();
		}

		public List<int> Points
		{
			get => points;
			// Stores the given list itself without sorting or checking it; later edits change the
			// caller's list too.
			set
			{
				points = value;
				OnPointsChanged();
			}
		}
		public int Offset
		{
			get => offset;
			set
			{
				if (value != offset)
				{
					offset = value;
					Redraw();
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			mouseLocation = new Point(e.X, e.Y);
			Redraw();
		}

		private void OnPointsChanged()
		{
			PointsChanged?.Invoke(this, new EventArgs());
			Redraw();
		}

		public void AddPoint(int point)
		{
			if (!points.Contains(point))
			{
				points.Add(point);
				points.Sort();
				OnPointsChanged();
			}
		}
		public void RemovePoint(int point)
		{
			if (points.Contains(point))
			{
				points.Remove(point);
				points.Sort();
				OnPointsChanged();
			}
		}

		/// <summary>
		/// Builds cumulative end positions, so widths [3,4,5] give points 3, 7 and 12. It repaints
		/// but does not raise PointsChanged.
		/// </summary>
		public void LoadPointsFromWidths(List<int> widths)
		{
			points.Clear();
			var pos = 0;
			foreach (var w in widths)
			{
				pos += w;
				points.Add(pos);
			}
			points.Sort();
			Redraw();
		}

		protected override void OnResize(EventArgs e)
		{
			Redraw();
		}

		protected override void OnPaint(PaintEventArgs e) => Redraw(e.Graphics);

		/// <summary>
		/// Draws straight onto the control through CreateGraphics instead of waiting for a paint
		/// message.
		/// </summary>
		void Redraw()
		{
			if (!Disposing)
			{
				using (Graphics g = CreateGraphics())
				{
					Redraw(g);
				}
			}
		}

		void Redraw(Graphics g)
		{
			// A zero-sized control would fail Bitmap creation, so drawing is skipped then.
			if (ClientSize.Width > 0 && ClientSize.Height > 0)
			{
				fontSize = g.MeasureString(".", font, 1000,StringFormat.GenericTypographic);

				using (var b = new Bitmap(ClientSize.Width, ClientSize.Height))
				{
					using (var g2 = Graphics.FromImage(b))
					{
						using (var drawer = new RulerDrawer(g2, points)
						{
							IsRightToLeft = RightToLeft == RightToLeft.Yes,
							Width = ClientSize.Width,
							Height = ClientSize.Height,
							Offset = offset,
							MouseX = mouseLocation.X,
							IsMouseOver = isMouseOver,
							Font = font
						})
						{
							drawer.Draw();
						}
					}
					// The finished image is copied in a single call.
					g.DrawImage(b, 0, 0);

				}


			}
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				// The font belongs to this control, so it is released here.
				font.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private IContainer components = null;

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// Ruler
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "Ruler";
			this.Size = new System.Drawing.Size(414, 132);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
