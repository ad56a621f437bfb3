using Newtonsoft.Json;

namespace MivaDex.CloudPrnt.CpMessage
{
	/// <summary>
	/// Message the server sends to the named display.
	/// </summary>
	public class DisplayUpdate
	{
		public string name { get; set; } = string.Empty;
		public string message { get; set; } = string.Empty;
	}
}
