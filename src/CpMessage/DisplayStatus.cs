using Newtonsoft.Json;

namespace MivaDex.CloudPrnt.CpMessage
{
	/// <summary>
	/// Whether the display is connected.
	/// </summary>
	public class DisplayStatus
	{
		public bool connected { get; set; }
	}
}
