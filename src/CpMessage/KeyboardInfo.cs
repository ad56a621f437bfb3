using Newtonsoft.Json;

namespace MivaDex.CloudPrnt.CpMessage
{
	/// <summary>
	/// A keyboard reported in a poll, with key presses since the last poll.
	/// </summary>
	public class KeyboardInfo
	{
		public KeyboardStatus status { get; set; }
		public string name { get; set; } = string.Empty;
		public string keyPresses { get; set; } = string.Empty;
	}
}
