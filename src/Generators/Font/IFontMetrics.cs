namespace MivaDex.CloudPrnt.Generators.Font
{
	// Provides intrinsic horizontal glyph width information for the fonts supported
	public interface IFontMetrics
	{
		/// <summary>
		/// Width of one glyph in the font's own units.
		/// </summary>
		int GlyphWidth(char c);
		int StringWidth(string s);
	}
}
