/*
 * JSON shape for one barcode reader's status, name and scan entries.
 */
using Newtonsoft.Json;

namespace MivaDex.CloudPrnt.CpMessage
{
	public class BarcodeReaderInfo
	{
		public BarcodeReaderStatus status { get; set; }
		public string name { get; set; } = string.Empty;
		public BarcodeReaderScan[] scan { get; set; }
	}
}
