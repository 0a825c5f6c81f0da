using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace SelectiveColorAdjust
{
	/// <summary>
	/// Slider control whose value maps linearly onto the handle track between the two swatch
	/// panels; listeners get OnValueChange when a drag, spin click or typed entry commits a value.
	/// </summary>
	public class ColorShiftSlider : UserControl
	{
		public delegate void ValueChangeHandler(object cslider, ColorSliderEventArgs args);

		private Panel lblShadow;

		private Panel lblHilite;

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

		private double trimCoeff = 0.1;

		private bool pan = false;

		private int HANDLEWIDTH = 3;

		private int hx0;

		private int hx1;

		private int handleRange;

		private Bitmap gradBmp;

		private double shiftVal;

		private double oldVal;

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
			x0 = lblShadow.Left + lblShadow.Width;
			x1 = lblHilite.Left;
			yc = lblShadow.Top + lblShadow.Height / 2;
			// Inset of the track from each swatch; with the designer layout x0 is 24, x1 is 176,
			// so the inset is 15 and the handle runs from 39 to 161 (handleRange 122).
			int num = Convert.ToInt32((double)(x1 - x0) * trimCoeff);
			hx0 = x0 + num;
			hx1 = hx0 + (x1 - x0) - 2 * num;
			handleRange = hx1 - hx0;
			makeGradientImage();
		}

		public double GetShiftValue()
		{
			return shiftVal;
		}

		/// <summary>
		/// Expects newLims as {min, minArrow, maxArrow, max} and newCols as {shadow, hilite};
		/// shorter arrays throw.
		/// </summary>
		public void setControlVals(double[] newLims, Color[] newCols)
		{
			lblShadow.BackColor = newCols[0];
			lblHilite.BackColor = newCols[1];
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
			lblShadow.BackColor = newCols[0];
			lblHilite.BackColor = newCols[1];
			lblShadow.Visible = true;
			Invalidate();
			shadowColor = newCols[0];
			hiliteColor = newCols[1];
		}

		public void setControlBmps(Bitmap[] bgBmp)
		{
			lblShadow.BackgroundImage = bgBmp[0];
			lblHilite.BackgroundImage = bgBmp[1];
		}

		private void makeGradientImage()
		{
			if (gradBmp == null)
			{
				// Same inset as the constructor, recomputed so the arrows end exactly at the
				// handle track limits.
				int num = Convert.ToInt32((double)(x1 - x0) * trimCoeff);
				// Built only once at the current control size, so later resizing does not redraw
				// the track.
				gradBmp = new Bitmap(Width, base.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				Graphics graphics = Graphics.FromImage(gradBmp);
				graphics.Clear(BackColor);
				graphics.Dispose();
				Graphics graphics2 = Graphics.FromImage(gradBmp);
				Pen pen = new Pen(Color.DarkGray, 1f);
				int x = x0 + num;
				int x2 = x + (x1 - x0) - 2 * num;
				int num2 = yc;
				int y = num2;
				graphics2.DrawLine(pen, x, num2, x2, y);
				x = x0 + (x1 - x0) / 2;
				x2 = x;
				num2 = yc - arrowLen / 2;
				y = num2 + arrowLen;
				graphics2.DrawLine(pen, x, num2, x2, y);
				x = x0 + num;
				x2 = x0;
				y = (num2 = yc);
				Pen pen2 = new Pen(Color.DarkGray, 5f);
				pen2.EndCap = LineCap.ArrowAnchor;
				pen2.DashStyle = DashStyle.Solid;
				graphics2.DrawLine(pen2, x, num2, x2, y);
				pen2.Dispose();
				pen2 = null;
				x = x1 - num;
				x2 = x1;
				num2 = yc;
				y = num2;
				Pen pen3 = new Pen(Color.DarkGray, 5f);
				pen3.EndCap = LineCap.ArrowAnchor;
				pen3.DashStyle = DashStyle.Solid;
				graphics2.DrawLine(pen3, x, num2, x2, y);
				pen3.Dispose();
				pen3 = null;
				pen.Dispose();
				graphics2.Dispose();
				pen = null;
			}
		}

		private void drawHandle()
		{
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
			int num = 6;
			int num2 = Convert.ToInt32((double)arrowLen * 0.6);
			return new Rectangle(getHandlePos() - num / 2, yc - num2 / 2, num, num2);
		}

		/// <summary>
		/// Maps shiftVal onto the track by the arrow range, clamped to its ends; e.g. with -30..30
		/// and a value of 0, the handle sits at 39 + 122 * 0.5 = 100.
		/// </summary>
		private int getHandlePos()
		{
			double num = x1 - x0;
			double num2 = num * trimCoeff;
			double num3 = num - 2.0 * num2;
			// A zero arrow range divides by zero here.
			double num4 = (shiftVal - minArrowVal) / (maxArrowVal - minArrowVal);
			if (num4 < 0.0)
			{
				num4 = 0.0;
			}
			if (num4 > 1.0)
			{
				num4 = 1.0;
			}
			return Convert.ToInt32((double)x0 + num2 + num3 * num4);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (gradBmp != null)
				{
					gradBmp.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lblShadow = new Panel();
			lblHilite = new Panel();
			updnVal = new NumericUpDown();
			updnVal.BeginInit();
			SuspendLayout();
			lblShadow.Location = new Point(8, 8);
			lblShadow.Name = "lblShadow";
			lblShadow.Size = new Size(16, 16);
			lblShadow.TabIndex = 0;
			lblHilite.Location = new Point(176, 8);
			lblHilite.Name = "lblHilite";
			lblHilite.Size = new Size(16, 16);
			lblHilite.TabIndex = 1;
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
			base.Controls.Add(lblHilite);
			base.Controls.Add(lblShadow);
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
		/// Draws through CreateGraphics rather than e.Graphics and then pushes shiftVal into the
		/// spin box, so every repaint also redraws the handle.
		/// </summary>
		private void ColorShiftSlider_Paint(object Sender, PaintEventArgs e)
		{
			Graphics graphics = CreateGraphics();
			graphics.DrawImage(gradBmp, 0, 0);
			if (BackgroundImage == null)
			{
				BackgroundImage = gradBmp;
			}
			graphics.Dispose();
			hackShiftValue();
		}

		private void ColorShiftSlider_MouseDown(object Sender, MouseEventArgs e)
		{
			pan = isOverHandle(e.X, e.Y);
			if (pan)
			{
				// Remembers the value at drag start so MouseUp only notifies when the drag
				// actually changed it.
				oldVal = Convert.ToDouble(updnVal.Value);
			}
			updateCursor(e.X, e.Y);
		}

		private bool isOverHandle(int num, int num2)
		{
			Rectangle handleRectangle = getHandleRectangle();
			// Widens the hit area by HANDLEWIDTH / 2 (1 pixel) on each side.
			int num3 = handleRectangle.X - HANDLEWIDTH / 2;
			int num4 = handleRectangle.X + handleRectangle.Width + HANDLEWIDTH / 2;
			int num5 = getHandleRectangle().Top;
			int num6 = num5 + getHandleRectangle().Height;
			if (num <= num4 && num >= num3 && num2 <= num6)
			{
				return num2 >= num5;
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

		private void ColorShiftSlider_Leave(object Sender, EventArgs e)
		{
			pan = false;
			Cursor = Cursors.Default;
			Invalidate();
			Update();
		}

		private void ColorShiftSlider_MouseUp(object Sender, MouseEventArgs e)
		{
			pan = false;
			Cursor = Cursors.Default;
			checkValueChange();
		}

		private void ColorShiftSlider_MouseMove(object Sender, MouseEventArgs e)
		{
			if (pan)
			{
				// Past either track end the value pins to the arrow limit, though the branch below
				// recomputes and clamps it again when the pointer stays in the vertical band.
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
				int num = handleRectangle.Top - height / 2;
				int num2 = handleRectangle.Top + height + height / 2;
				// Moving more than half a handle height above or below the handle ends the drag
				// and notifies as if the button were released.
				if (e.Y < num || e.Y > num2)
				{
					pan = false;
					Invalidate();
					checkValueChange();
				}
				else
				{
					// Inverse of getHandlePos, rounded to whole steps; e.g. e.X = 161 gives
					// minArrowVal + range * 1 = maxArrowVal.
					double num3 = minArrowVal + (maxArrowVal - minArrowVal) * ((double)(e.X - hx0) / (double)handleRange);
					shiftVal = Math.Round(num3, 0);
					if (shiftVal > maxArrowVal)
					{
						shiftVal = maxArrowVal;
					}
					if (shiftVal < minArrowVal)
					{
						shiftVal = minArrowVal;
					}
					hackShiftValue();
					Invalidate();
					Refresh();
				}
			}
			else
			{
				updateCursor(e.X, e.Y);
			}
		}

		/// <summary>
		/// Setting the spin box value while it lacks focus is ignored by updnVal_ValueChanged,
		/// which prevents a feedback loop.
		/// </summary>
		private void hackShiftValue()
		{
			updnVal.Value = Convert.ToDecimal(Math.Round(shiftVal, 0));
			drawHandle();
		}

		private void updnVal_ValueChanged(object Sender, EventArgs e)
		{
			// Only typing or spinning in the focused box moves shiftVal; programmatic updates from
			// a drag are skipped.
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

		/// <summary>
		/// Text that fails to parse falls back to the box's current value, and the result is
		/// clamped to its limits before being applied.
		/// </summary>
		private void updnVal_Leave(object Sender, EventArgs e)
		{
			int num;
			if (!int.TryParse(updnVal.Text, out num))
			{
				num = Convert.ToInt32(updnVal.Value);
			}
			int num2 = Convert.ToInt32(updnVal.Minimum);
			int num3 = Convert.ToInt32(updnVal.Maximum);
			num = ((num >= num2) ? num : num2);
			num = ((num <= num3) ? num : num3);
			bool typed = num != notifiedVal;
			SetValue(num);
			updnVal.Value = Convert.ToDecimal(num);
			if (typed)
			{
				doValueChange();
			}
		}

		private void updnVal_MouseUp(object Sender, MouseEventArgs e)
		{
			doValueChange();
		}

		private void checkValueChange()
		{
			// Compared against the value stored at drag start; a release without a preceding drag
			// compares against the last drag's value.
			if (oldVal - Convert.ToDouble(updnVal.Value) != 0.0)
			{
				doValueChange();
			}
		}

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
			// Both grids share hue 30/120/210/300 and lightness 50 and differ only in chroma, 35
			// for the shadow and 128 for the hilite swatch.
			Bitmap lchGridBmp = imgUtil.GetLchGridBmp(lblShadow.Width, lblHilite.Height, lch);
			lblShadow.BackgroundImage = lchGridBmp;
			double[,,] lch2 = lch.Clone() as double[,,];
			for (int j = 0; j < 4; j++)
			{
				lch2[0, j, 1] = highChroma;
			}
			Bitmap lchGridBmp2 = imgUtil.GetLchGridBmp(lblShadow.Width, lblHilite.Height, lch2);
			lblHilite.BackgroundImage = lchGridBmp2;
		}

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
		/// Rounds to a whole number and clamps to the spin box limits, not to the arrow limits, and
		/// does not raise OnValueChange.
		/// </summary>
		public void SetValue(double inval)
		{
			double num = Math.Round(inval, 0);
			double num2 = Convert.ToDouble(updnVal.Maximum);
			double num3 = Convert.ToDouble(updnVal.Minimum);
			if (num < num3)
			{
				num = num3;
			}
			if (num > num2)
			{
				num = num2;
			}
			shiftVal = num;
			notifiedVal = num;
			Invalidate();
			Update();
		}
	}
}
