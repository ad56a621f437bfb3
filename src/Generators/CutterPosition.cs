namespace MivaDex.CloudPrnt.Generators
{
	/// <summary>
	/// Where a cut is made: at the current print position, or after feeding the paper to the cutter.
	/// </summary>
	public enum CutterPosition
	{
		current,
		cutter
	}
}
