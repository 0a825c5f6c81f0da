/*
 * A Windows Forms control that shows a horizontal track between two colour swatches, a draggable
 * handle and a numeric box holding a whole-number shift value. The constructor derives the track
 * geometry from where InitializeComponent placed the swatches, then caches a track bitmap that
 * painting reuses. Paint, drag and box handlers all read and write the shared shiftVal and keep
 * the box in step with it. Drags, arrow clicks and typed edits end by calling doValueChange, which
 * raises OnValueChange and records notifiedVal. The arrow limits bound the handle, and the box
 * limits bound the value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace SelectiveColorAdjust
{
	public class ColorShiftSlider : UserControl
	{
		public delegate void ValueChangeHandler(object sender, ColorSliderEventArgs args);

		private Panel shadowSwatch;

		private Panel hiliteSwatch;

		private NumericUpDown updnVal;

		private System.ComponentModel.Container components;

		private double minVal = -50;

		private double maxVal = 50;

		private double minArrowVal = -30;

		private double maxArrowVal = 30;

		private Color shadowColor = Color.Black;

		private Color hiliteColor = Color.White;

		private int x0 = 10;

		private int x1 = 190;

		private int yc;

		private int arrowLen = 25;

		/// <summary>
		/// Fraction of the swatch-to-swatch gap trimmed from each end to give the handle's travel.
		/// </summary>
		private double trimCoeff = 0.1;

		private bool dragging = false;

		/// <summary>
		/// Extra hit-test slack: HANDLEWIDTH / 2 = 1 pixel is added on each side of the handle.
		/// </summary>
		private int HANDLEWIDTH = 3;

		private int hx0;

		private int hx1;

		private int handleRange;

		private Bitmap trackBmp;

		private double shiftVal;

		/// <summary>
		/// Box value when a drag began; checkValueChange notifies only if the box differs from it
		/// at the end.
		/// </summary>
		private double dragStartVal;

		// The value listeners last heard of, so that leaving the box notifies only a typed change.
		private double notifiedVal;

		public event ValueChangeHandler OnValueChange;

		public ColorShiftSlider()
		{
			minVal = -50.0;
			maxVal = 50.0;
			minArrowVal = -30.0;
			maxArrowVal = 30.0;
			shadowColor = Color.Black;
			hiliteColor = Color.White;
			x0 = 10;
			x1 = 190;
			arrowLen = 25;
			trimCoeff = 0.1;
			HANDLEWIDTH = 3;
			InitializeComponent();
			// Geometry must be read after InitializeComponent, because the swatches only exist
			// then. With the default layout, x0 = 8 + 16 = 24, x1 = 176 and yc = 16. The inset is
			// Convert.ToInt32(15.2) = 15, so hx0 = 39, hx1 = 161 and handleRange = 122.
			x0 = shadowSwatch.Left + shadowSwatch.Width;
			x1 = hiliteSwatch.Left;
			yc = shadowSwatch.Top + shadowSwatch.Height / 2;
			int inset = Convert.ToInt32((x1 - x0) * trimCoeff);
			hx0 = x0 + inset;
			hx1 = hx0 + (x1 - x0) - 2 * inset;
			handleRange = hx1 - hx0;
			makeTrackImage();
		}

		public double GetShiftValue()
		{
			return shiftVal;
		}

		/// <summary>
		/// Expects at least four limits ordered box min, arrow min, arrow max, box max, and at
		/// least two colours. shiftVal is neither re-clamped nor repainted here.
		/// </summary>
		public void setControlVals(double[] newLims, Color[] newCols)
		{
			shadowSwatch.BackColor = newCols[0];
			hiliteSwatch.BackColor = newCols[1];
			shadowColor = newCols[0];
			hiliteColor = newCols[1];
			minVal = newLims[0];
			maxVal = newLims[3];
			minArrowVal = newLims[1];
			maxArrowVal = newLims[2];
			updnVal.Minimum = Convert.ToDecimal(minVal);
			updnVal.Maximum = Convert.ToDecimal(maxVal);
		}

		public void setControlColors(Color[] newCols)
		{
			shadowSwatch.BackColor = newCols[0];
			hiliteSwatch.BackColor = newCols[1];
			shadowSwatch.Visible = true;
			Invalidate();
			shadowColor = newCols[0];
			hiliteColor = newCols[1];
		}

		public void setControlBmps(Bitmap[] bgBmp)
		{
			shadowSwatch.BackgroundImage = bgBmp[0];
			hiliteSwatch.BackgroundImage = bgBmp[1];
		}

		/// <summary>
		/// Draws only once, at construction size. It draws a line over the handle's travel, a
		/// vertical centre tick arrowLen tall, and two 5-pixel arrows pointing outward from the
		/// travel's ends to the swatch edges.
		/// </summary>
		private void makeTrackImage()
		{
			if (trackBmp == null)
			{
				int inset = Convert.ToInt32((x1 - x0) * trimCoeff);
				trackBmp = new Bitmap(Width, base.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				Graphics graphics = Graphics.FromImage(trackBmp);
				graphics.Clear(BackColor);
				graphics.Dispose();
				Graphics graphics2 = Graphics.FromImage(trackBmp);
				Pen pen = new Pen(Color.DarkGray, 1f);
				int fromX = x0 + inset;
				int toX = fromX + (x1 - x0) - 2 * inset;
				int fromY = yc;
				int toY = fromY;
				graphics2.DrawLine(pen, fromX, fromY, toX, toY);
				fromX = x0 + (x1 - x0) / 2;
				toX = fromX;
				fromY = yc - arrowLen / 2;
				toY = fromY + arrowLen;
				graphics2.DrawLine(pen, fromX, fromY, toX, toY);
				fromX = x0 + inset;
				toX = x0;
				toY = (fromY = yc);
				Pen pen2 = new Pen(Color.DarkGray, 5f);
				pen2.EndCap = LineCap.ArrowAnchor;
				pen2.DashStyle = DashStyle.Solid;
				graphics2.DrawLine(pen2, fromX, fromY, toX, toY);
				pen2.Dispose();
				pen2 = null;
				fromX = x1 - inset;
				toX = x1;
				fromY = yc;
				toY = fromY;
				Pen pen3 = new Pen(Color.DarkGray, 5f);
				pen3.EndCap = LineCap.ArrowAnchor;
				pen3.DashStyle = DashStyle.Solid;
				graphics2.DrawLine(pen3, fromX, fromY, toX, toY);
				pen3.Dispose();
				pen3 = null;
				pen.Dispose();
				graphics2.Dispose();
				pen = null;
			}
		}

		private void drawHandle()
		{
			// Draws straight onto the control surface, so the next paint erases it unless
			// showShiftValue redraws it.
			Graphics graphics = CreateGraphics();
			Rectangle handleRectangle = getHandleRectangle();
			Pen pen = new Pen(Color.Black, 1f);
			graphics.DrawRectangle(pen, handleRectangle);
			pen.Dispose();
			graphics.Dispose();
			pen = null;
		}

		private Rectangle getHandleRectangle()
		{
			int width = 6;
			int height = Convert.ToInt32(arrowLen * 0.6);
			return new Rectangle(getHandlePos() - width / 2, yc - height / 2, width, height);
		}

		/// <summary>
		/// Maps shiftVal linearly from the arrow range onto the travel, clamping the fraction to
		/// 0..1. For example, with -30..30 a value of 0 gives fraction 0.5 and x = 24 + 15.2 +
		/// 121.6 * 0.5 = 100.
		/// </summary>
		private int getHandlePos()
		{
			double trackLen = x1 - x0;
			double inset = trackLen * trimCoeff;
			double span = trackLen - 2.0 * inset;
			double fraction = (shiftVal - minArrowVal) / (maxArrowVal - minArrowVal);
			if (fraction < 0.0)
			{
				fraction = 0.0;
			}
			if (fraction > 1.0)
			{
				fraction = 1.0;
			}
			return Convert.ToInt32(x0 + inset + span * fraction);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (trackBmp != null)
				{
					trackBmp.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The swatches sit at x = 8 and x = 176 and the box at x = 200; the constructor's geometry
		/// depends on these positions.
		/// </summary>
		private void InitializeComponent()
		{
			shadowSwatch = new Panel();
			hiliteSwatch = new Panel();
			updnVal = new NumericUpDown();
			updnVal.BeginInit();
			SuspendLayout();
			shadowSwatch.Location = new Point(8, 8);
			shadowSwatch.Name = "lblShadow";
			shadowSwatch.Size = new Size(16, 16);
			shadowSwatch.TabIndex = 0;
			hiliteSwatch.Location = new Point(176, 8);
			hiliteSwatch.Name = "lblHilite";
			hiliteSwatch.Size = new Size(16, 16);
			hiliteSwatch.TabIndex = 1;
			updnVal.Location = new Point(200, 8);
			updnVal.Maximum = new decimal(new int[4] { 50, 0, 0, 0 });
			updnVal.Minimum = new decimal(new int[4] { 50, 0, 0, int.MinValue });
			updnVal.Name = "updnVal";
			updnVal.Size = new Size(48, 20);
			updnVal.TabIndex = 3;
			updnVal.MouseUp += updnVal_MouseUp;
			// Mono's arrow buttons neither focus the box nor raise its MouseUp, as Windows' do; their
			// Click stands in for both, once the press has ended.
			updnVal.Controls[0].Click += (s, e) => BeginInvoke(new MethodInvoker(() => { updnVal.Focus(); updnVal_ValueChanged(s, e); doValueChange(); }));
			updnVal.ValueChanged += updnVal_ValueChanged;
			updnVal.Leave += updnVal_Leave;
			BackColor = SystemColors.Control;
			base.Controls.Add(updnVal);
			base.Controls.Add(hiliteSwatch);
			base.Controls.Add(shadowSwatch);
			base.Name = "ColorShiftSlider";
			base.Size = new Size(250, 32);
			MouseUp += ColorShiftSlider_MouseUp;
			Paint += ColorShiftSlider_Paint;
			Leave += ColorShiftSlider_Leave;
			MouseMove += ColorShiftSlider_MouseMove;
			MouseDown += ColorShiftSlider_MouseDown;
			updnVal.EndInit();
			ResumeLayout(performLayout: false);
		}

		/// <summary>
		/// The bitmap becomes the BackgroundImage once, so background erases show the track.
		/// showShiftValue then syncs the box and redraws the handle.
		/// </summary>
		private void ColorShiftSlider_Paint(object sender, PaintEventArgs e)
		{
			Graphics graphics = CreateGraphics();
			graphics.DrawImage(trackBmp, 0, 0);
			if (BackgroundImage == null)
			{
				BackgroundImage = trackBmp;
			}
			graphics.Dispose();
			showShiftValue();
		}

		private void ColorShiftSlider_MouseDown(object sender, MouseEventArgs e)
		{
			// A drag starts only when the press lands on the handle.
			dragging = isOverHandle(e.X, e.Y);
			if (dragging)
			{
				dragStartVal = Convert.ToDouble(updnVal.Value);
			}
			updateCursor(e.X, e.Y);
		}

		private bool isOverHandle(int x, int y)
		{
			Rectangle handleRectangle = getHandleRectangle();
			int left = handleRectangle.X - HANDLEWIDTH / 2;
			int right = handleRectangle.X + handleRectangle.Width + HANDLEWIDTH / 2;
			int top = getHandleRectangle().Top;
			int bottom = top + getHandleRectangle().Height;
			// Horizontal slack only; vertically the hit must fall inside the handle rectangle.
			if (x <= right && x >= left && y <= bottom)
			{
				return y >= top;
			}
			return false;
		}

		private void updateCursor(int x, int y)
		{
			if (isOverHandle(x, y))
			{
				Cursor = Cursors.SizeWE;
			}
			else
			{
				Cursor = Cursors.Default;
			}
		}

		private void ColorShiftSlider_Leave(object sender, EventArgs e)
		{
			dragging = false;
			Cursor = Cursors.Default;
			Invalidate();
			Update();
		}

		private void ColorShiftSlider_MouseUp(object sender, MouseEventArgs e)
		{
			dragging = false;
			Cursor = Cursors.Default;
			checkValueChange();
		}

		private void ColorShiftSlider_MouseMove(object sender, MouseEventArgs e)
		{
			if (dragging)
			{
				// Pins to an arrow limit past the travel's ends. If the pointer stays in the
				// vertical band, the branch below recomputes and clamps anyway, so this pin only
				// lasts when the drag ends vertically.
				if (e.X < hx0)
				{
					shiftVal = minArrowVal;
				}
				if (e.X > hx1)
				{
					shiftVal = maxArrowVal;
				}
				Rectangle handleRectangle = getHandleRectangle();
				int height = handleRectangle.Height;
				int top = handleRectangle.Top - height / 2;
				int bottom = handleRectangle.Top + height + height / 2;
				// The band reaches half a handle height above and below the handle: height
				// Convert.ToInt32(15) = 15 and top 9 give a band of 2..31. Leaving it ends the
				// drag and notifies if the value moved.
				if (e.Y < top || e.Y > bottom)
				{
					dragging = false;
					Invalidate();
					checkValueChange();
				}
				else
				{
					// For example, e.X = 100 gives (100 - 39) / 122 = 0.5, so -30 + 60 * 0.5 = 0,
					// then rounded to a whole number.
					double newVal = minArrowVal + (maxArrowVal - minArrowVal) * ((double)(e.X - hx0) / handleRange);
					shiftVal = Math.Round(newVal, 0);
					if (shiftVal > maxArrowVal)
					{
						shiftVal = maxArrowVal;
					}
					if (shiftVal < minArrowVal)
					{
						shiftVal = minArrowVal;
					}
					showShiftValue();
					Invalidate();
					Refresh();
				}
			}
			else
			{
				updateCursor(e.X, e.Y);
			}
		}

		private void showShiftValue()
		{
			// shiftVal must lie within the box limits, since NumericUpDown.Value rejects values
			// outside Minimum..Maximum.
			updnVal.Value = Convert.ToDecimal(Math.Round(shiftVal, 0));
			drawHandle();
		}

		private void updnVal_ValueChanged(object sender, EventArgs e)
		{
			// Changes made while the box lacks focus, such as from showShiftValue, are ignored so
			// they don't feed back into shiftVal.
			if (!updnVal.Focused)
			{
				return;
			}
			shiftVal = Convert.ToDouble(updnVal.Value);
			Invalidate();
		}

		private void doValueChange()
		{
			ColorSliderEventArgs colorSliderEventArgs = new ColorSliderEventArgs(shiftVal);
			notifiedVal = shiftVal;
			if (this.OnValueChange != null)
			{
				this.OnValueChange(this, colorSliderEventArgs);
			}
		}

		private void updnVal_Leave(object sender, EventArgs e)
		{
			// Reads the typed text and falls back to Value when it isn't an integer. For example,
			// "75" with maximum 50 becomes 50, which notifies only if 50 wasn't already notified.
			int entered;
			if (!int.TryParse(updnVal.Text, out entered))
			{
				entered = Convert.ToInt32(updnVal.Value);
			}
			int min = Convert.ToInt32(updnVal.Minimum);
			int max = Convert.ToInt32(updnVal.Maximum);
			entered = ((entered >= min) ? entered : min);
			entered = ((entered <= max) ? entered : max);
			// Must be computed before SetValue, which overwrites notifiedVal.
			bool typed = entered != notifiedVal;
			SetValue(entered);
			updnVal.Value = Convert.ToDecimal(entered);
			if (typed)
			{
				doValueChange();
			}
		}

		private void updnVal_MouseUp(object sender, MouseEventArgs e)
		{
			doValueChange();
		}

		private void checkValueChange()
		{
			if (dragStartVal - Convert.ToDouble(updnVal.Value) != 0.0)
			{
				doValueChange();
			}
		}

		/// <summary>
		/// Fills each swatch with a four-cell LCh grid at lightness 50 and hues 30, 120, 210 and
		/// 300. Chroma is 35 on the shadow side and 128 on the highlight side.
		/// </summary>
		public void setSatSquares()
		{
			double[,,] lch = new double[1, 4, 3];
			double lightness = 50.0;
			double lowChroma = 35.0;
			double highChroma = 128.0;
			lch[0, 0, 2] = 30.0;
			lch[0, 1, 2] = 120.0;
			lch[0, 2, 2] = 210.0;
			lch[0, 3, 2] = 300.0;
			for (int i = 0; i < 4; i++)
			{
				lch[0, i, 0] = lightness;
				lch[0, i, 1] = lowChroma;
			}
			Bitmap lchGridBmp = imgUtil.GetLchGridBmp(shadowSwatch.Width, hiliteSwatch.Height, lch);
			shadowSwatch.BackgroundImage = lchGridBmp;
			// The clone copies the doubles, so raising chroma in lch2 leaves lch unchanged.
			double[,,] lch2 = lch.Clone() as double[,,];
			for (int j = 0; j < 4; j++)
			{
				lch2[0, j, 1] = highChroma;
			}
			Bitmap lchGridBmp2 = imgUtil.GetLchGridBmp(shadowSwatch.Width, hiliteSwatch.Height, lch2);
			hiliteSwatch.BackgroundImage = lchGridBmp2;
		}

		/// <summary>
		/// Moves only the handle mapping; nothing repaints until the next paint.
		/// </summary>
		public void SetMaxMinArrowValues(int minArrowVal, int maxArrowVal)
		{
			this.minArrowVal = minArrowVal;
			this.maxArrowVal = maxArrowVal;
		}

		public void SetMaxMinVal(int minVal, int maxVal)
		{
			this.minVal = minVal;
			this.maxVal = maxVal;
			updnVal.Minimum = Convert.ToDecimal(this.minVal);
			updnVal.Maximum = Convert.ToDecimal(this.maxVal);
		}

		/// <summary>
		/// Rounds and clamps to the box limits, not the arrow limits, and repaints synchronously.
		/// It raises no event, and it records notifiedVal so a later Leave with this value stays
		/// silent.
		/// </summary>
		public void SetValue(double newValue)
		{
			double val = Math.Round(newValue, 0);
			double max = Convert.ToDouble(updnVal.Maximum);
			double min = Convert.ToDouble(updnVal.Minimum);
			if (val < min)
			{
				val = min;
			}
			if (val > max)
			{
				val = max;
			}
			shiftVal = val;
			notifiedVal = val;
			Invalidate();
			Update();
		}
	}
}
