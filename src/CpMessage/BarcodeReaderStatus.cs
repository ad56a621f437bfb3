/*
 * JSON shape carrying a barcode reader's connected and claimed flags.
 */
using Newtonsoft.Json;

namespace MivaDex.CloudPrnt.CpMessage
{
	public class BarcodeReaderStatus
	{
		public bool connected { get; set; }
		public bool claimed { get; set; }
	}
}
