using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Norrarel
{
	public class RulerManager
	{
		/// <summary>
		/// Spacing in unscaled pixels between large ticks. SetRulerInterval keeps the small spacing
		/// at a tenth of it.
		/// </summary>
		private float _RulerIntervalLarge = 100f;

		private float _RulerIntervalSmall = 10f;

		/// <summary>
		/// Amount each large-tick label grows from one tick to the next. SetRulerIntervalVal keeps
		/// the small value at a tenth of it.
		/// </summary>
		private float _RulerIntervalLargeval = 10f;

		private float _RulerIntervalSmallval = 1f;

		/// <summary>
		/// Thickness of the left ruler strip. TrasformMouseValue and TranslatePanel use it as the
		/// horizontal content offset.
		/// </summary>
		private int Width = 25;

		private int Height = 25;

		private Font LargeFont = new Font(FontFamily.GenericSerif, 8f);

		private Font SmallFont = new Font(FontFamily.GenericSerif, 8f);

		private Point MouseMovePoint = default(Point);

		private bool CrossEnabled = true;

		private Pen CrossPen = new Pen(Color.FromArgb(60, Color.Blue), 1f);

		private bool _Enabled = true;

		private Pen RulerPen = new Pen(Color.Black);

		public RulerManager()
		{
			CrossPen.DashStyle = DashStyle.Dash;
		}

		public Point GetRulerPoint(Point Orig)
		{
			if (_Enabled)
			{
				// Divides by a tenth of the large interval and rounds halves away from zero. With
				// interval 100, X=255 gives 25.5, which rounds to 26. An interval of 0 yields
				// infinity, and the decimal cast throws OverflowException.
				return new Point((int)Math.Round((decimal)(Orig.X / _RulerIntervalLarge * 10f), MidpointRounding.AwayFromZero), (int)Math.Round((decimal)(Orig.Y / _RulerIntervalLarge * 10f), MidpointRounding.AwayFromZero));
			}
			return Orig;
		}

		public void SetEnable(bool enabled)
		{
			_Enabled = enabled;
		}

		public void SetCrossEnable(bool enabled)
		{
			CrossEnabled = enabled;
		}

		public void SetCrossPen(Pen pen)
		{
			if (CrossPen != null)
			{
				CrossPen.Dispose();
			}
			// The old pen is disposed and a clone is stored, so the caller keeps ownership of the
			// pen it passed in.
			CrossPen = (Pen)pen.Clone();
		}

		public bool GetEnable()
		{
			return _Enabled;
		}

		public void SetRulerInterval(float value)
		{
			_RulerIntervalLarge = value;
			_RulerIntervalSmall = value / 10f;
		}

		public float GetRulerInterval()
		{
			return _RulerIntervalLarge;
		}

		public void SetRulerIntervalVal(float value)
		{
			_RulerIntervalLargeval = value;
			_RulerIntervalSmallval = value / 10f;
		}

		public float GetRulerIntervalVal()
		{
			return _RulerIntervalLargeval;
		}

		public void MouseMove(Point point)
		{
			MouseMovePoint = point;
		}

		public void Draw(Graphics g, Point ScrollOffset, float Zoom, Size Parentesize)
		{
			if (!_Enabled)
			{
				return;
			}
			Size size = new Size(Parentesize.Width, Parentesize.Height);
			g.FillRectangle(Brushes.AliceBlue, new Rectangle(0, 0, size.Width, Height - 1));
			g.FillRectangle(Brushes.AliceBlue, new Rectangle(0, 0, Width - 1, size.Height));
			// The remainder of the scroll within one scaled large step aligns the first tick. If
			// the scaled step truncates to 0, this modulo and the division below throw
			// DivideByZeroException.
			int offsetLargeX = ScrollOffset.X % (int)(_RulerIntervalLarge * Zoom);
			// Integer division counts the whole steps already scrolled past. With interval 100,
			// zoom 1 and scroll 250: the offset is 50 and the start value is 2*100/10 = 20.
			float startValueX = (float)(ScrollOffset.X / (int)(_RulerIntervalLarge * Zoom)) * _RulerIntervalLarge / 10f;
			float valueX = startValueX;
			for (float posX = -offsetLargeX + (float)Width; posX < (float)Parentesize.Width; posX += _RulerIntervalLarge * Zoom)
			{
				// Ticks under the corner are skipped, but the value still advances. In the
				// example, the tick at -25 is skipped and the tick at 75 is labelled 30.
				if (posX > (float)(Width - 2))
				{
					g.DrawLine(RulerPen, posX, 0f, posX, Height - 3);
					string label = ((int)valueX).ToString();
					PointF labelPoint = new PointF(posX, -3f);
					g.DrawString(label, LargeFont, Brushes.Black, labelPoint);
				}
				valueX += _RulerIntervalLargeval;
			}
			// Math.Max keeps the divisor at least 1 when the small step truncates to zero at low
			// zoom.
			int offsetSmallX = ScrollOffset.X % Math.Max(1, (int)(_RulerIntervalSmall * Zoom));
			for (float smallPosX = -offsetSmallX + (float)Width; smallPosX < (float)Parentesize.Width; smallPosX += _RulerIntervalSmall * Zoom)
			{
				if (smallPosX > (float)(Width - 2))
				{
					// Small ticks fill only the lower third of the top strip.
					g.DrawLine(RulerPen, smallPosX, (float)Height * 0.66f, smallPosX, (float)Height - 1f);
				}
			}
			int offsetLargeY = ScrollOffset.Y % (int)(_RulerIntervalLarge * Zoom);
			float startValueY = (float)(ScrollOffset.Y / (int)(_RulerIntervalLarge * Zoom)) * _RulerIntervalLarge / 10f;
			float valueY = startValueY;
			for (float posY = -offsetLargeY + (float)Height; posY < (float)Parentesize.Height; posY += _RulerIntervalLarge * Zoom)
			{
				if (posY > (float)(Height - 2))
				{
					g.DrawLine(RulerPen, 0f, posY, Width - 3, posY);
					string labelY = ((int)valueY).ToString();
					PointF labelPoint = new PointF(0f, posY);
					g.DrawString(labelY, LargeFont, Brushes.Black, labelPoint);
				}
				valueY += _RulerIntervalLargeval;
			}
			int offsetSmallY = ScrollOffset.Y % Math.Max(1, (int)(_RulerIntervalSmall * Zoom));
			for (float smallPosY = -offsetSmallY + (float)Height; smallPosY < (float)Parentesize.Height; smallPosY += _RulerIntervalSmall * Zoom)
			{
				if (smallPosY > (float)(Height - 2))
				{
					g.DrawLine(RulerPen, (float)Width * 0.66f, smallPosY, (float)Width - 1f, smallPosY);
				}
			}
			// Clamps the stored mouse point out of the ruler strips, so the markers stay in the
			// content area.
			if (MouseMovePoint.X < Width)
			{
				MouseMovePoint.X = Width;
			}
			if (MouseMovePoint.Y < Height)
			{
				MouseMovePoint.Y = Height;
			}
			if (CrossEnabled)
			{
				g.DrawLine(CrossPen, MouseMovePoint.X, 0, MouseMovePoint.X, Parentesize.Height);
				g.DrawLine(CrossPen, 0, MouseMovePoint.Y, Parentesize.Width, MouseMovePoint.Y);
			}
			// The red ruler markers are drawn even when the crosshair is disabled.
			g.DrawLine(Pens.Red, MouseMovePoint.X, 0, MouseMovePoint.X, Height);
			g.DrawLine(Pens.Red, 0, MouseMovePoint.Y, Width, MouseMovePoint.Y);
		}

		public MouseEventArgs TrasformMouseValue(MouseEventArgs e, float Zoom)
		{
			if (_Enabled)
			{
				// Shifts by the strip size divided by zoom, then clamps at 0. With Width 25 and
				// Zoom 2, X drops by 12, the truncation of 12.5.
				int x = e.X - (int)((float)Width / Zoom);
				int y = e.Y - (int)((float)Height / Zoom);
				if (x < 0)
				{
					x = 0;
				}
				if (y < 0)
				{
					y = 0;
				}
				MouseEventArgs result = new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);
				return result;
			}
			return e;
		}

		public Matrix TranslatePanel(Matrix StartingMatrix)
		{
			if (_Enabled)
			{
				Matrix matrix = new Matrix();
				// The Translate call comes before the prepended Scale, so the strip offset is
				// applied unscaled after scaling.
				matrix.Translate(StartingMatrix.OffsetX + (float)Width, StartingMatrix.OffsetY + (float)Height);
				// Only the diagonal scale terms are copied, so shear or rotation in the starting
				// matrix is not carried over.
				matrix.Scale(StartingMatrix.Elements[0], StartingMatrix.Elements[3]);
				return matrix;
			}
			return StartingMatrix;
		}
	}
}
