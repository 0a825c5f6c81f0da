// Stand-in for the obfuscator's runtime string decoder, which ships with the obfuscator and
// cannot be had here. It decodes nothing: it returns the key's decimal text (18860 gives "18860").
namespace B5kdjj1CkD0yU3T8KUI
{
	internal static class y431BD1OGewIPBSAJU3
	{
		internal static string h83t3rhofl(int key)
		{
			return key.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
