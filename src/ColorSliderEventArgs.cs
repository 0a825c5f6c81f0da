using System;
using System.Runtime.CompilerServices;

namespace SelectiveColorAdjust
{
	/// <summary>
	/// passed value in event arg
	/// </summary>
	public class ColorSliderEventArgs : EventArgs
	{
		/// <summary>
		/// Slider value at the moment the change was reported.
		/// </summary>
		public readonly double ShiftValue;

		public ColorSliderEventArgs(double shiftValue)
		{
			ShiftValue = shiftValue;
		}
	}
}
