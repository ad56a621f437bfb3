using Newtonsoft.Json;

namespace MivaDex.CloudPrnt.CpMessage
{
	/// <summary>
	/// A display reported by the printer with its connection state.
	/// </summary>
	public class DisplayInfo
	{
		public DisplayStatus status { get; set; }
		public string name { get; set; } = string.Empty;
	}
}
