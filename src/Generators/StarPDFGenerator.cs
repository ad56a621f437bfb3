namespace MivaDex.CloudPrnt.Generators
{
	/// <summary>
	/// StarPRNT (application/vnd.star.starprnt) uses the same commands as Star line mode.
	/// </summary>
	public class StarPDFGenerator : StarPRNTGenerator
	{
	}
}
