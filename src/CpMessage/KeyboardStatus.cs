using Newtonsoft.Json;

namespace MivaDex.CloudPrnt.CpMessage
{
	/// <summary>
	/// State of a keyboard; claimed once the server claims it.
	/// </summary>
	public class KeyboardStatus
	{
		public bool connected { get; set; }
		public bool claimed { get; set; }
	}
}
