namespace MivaDex.CloudPrnt.Generators
{
	/// <summary>
	/// StarPRNT-L (application/vnd.star.starprntl) uses the same commands as Star line mode.
	/// </summary>
	public class StarPRNTLGenerator : StarPRNTGenerator
	{
	}
}
