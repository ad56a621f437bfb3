namespace MivaDex.CloudPrnt.Generators
{
	/// <summary>
	/// Star dot-matrix line mode (application/vnd.star.linematrix) uses the same commands as Star line mode.
	/// </summary>
	public class StarDotMatrixGenerator : StarPRNTGenerator
	{
	}
}
