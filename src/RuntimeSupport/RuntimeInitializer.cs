/*
 * Declares a static initialized flag and an Initialize method whose body does nothing.
 */
using global::System;
using global::System.Threading;
using global::System.Windows.Forms;

namespace RuntimeSupport
{
	internal class RuntimeInitializer
	{
		private static bool initialized;

		internal static void Initialize()
		{
		}
	}
}
