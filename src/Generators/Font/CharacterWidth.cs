/*
 * Lists seven character width classes, from Single and Double to Control and Unknown.
 */
using System;

namespace MivaDex.CloudPrnt.Generators.Font
{
	public enum CharacterWidth
	{
		Single,
		Double,
		OutOfRange,
		UnsupportedSgl,
		Unknown,
		Control,
		UnsupportedDbl
	}
}
