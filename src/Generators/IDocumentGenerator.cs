namespace MivaDex.CloudPrnt.Generators
{
	/// <summary>
	/// Produces the command bytes of one printer command language. Times are in milliseconds.
	/// </summary>
	public interface IDocumentGenerator
	{
		byte[] InitializeDocument();
		byte[] Cut(bool feed, bool full);
		byte[] PartialCut(CutterPosition position);
		byte[] OpenCashDrawer(int drawer, int onTime, int offTime);
		byte[] BuzzerPattern(int buzzer, int repeat, int onTime, int offTime);
		/// <summary>
		/// Sets the print region to the given number of standard-pitch columns.
		/// </summary>
		byte[] SetMediumWidth(int width);
		/// <summary>
		/// Paper-present status control; an empty array where the language has no such command.
		/// </summary>
		byte[] Pstatus(int n);
		/// <summary>
		/// Hold-print control; an empty array where the language has no such command.
		/// </summary>
		byte[] HoldPrint(int n);
	}
}
