/*
 * JSON shape holding one scanned barcode's data string, empty by default.
 */
using Newtonsoft.Json;

namespace MivaDex.CloudPrnt.CpMessage
{
	public class BarcodeReaderScan
	{
		public string data { get; set; } = string.Empty;
	}
}
