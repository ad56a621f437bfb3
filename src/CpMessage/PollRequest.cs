/*
 * Carries a device poll message to and from JSON: the status text, device identifiers, a printing
 * flag, and arrays of client action results and barcode reader, keyboard and display reports.
 * DecodedStatus parses the status string into a PrinterStatus lazily and caches it, rebuilding it
 * whenever status has changed since the last parse. ToJson and FromJson wrap any Json.NET error in
 * an Exception whose message names the direction, and they keep the original error as the inner
 * exception.
 */
using Newtonsoft.Json;
using System;

namespace MivaDex.CloudPrnt.CpMessage
{
	/// <summary>
	/// Represents a CloudPRNT - POLL REQUEST message (from the device to the server)
	/// </summary>
	public class PollRequest
	{
		// Properties
		private PrinterStatus mDecodedStatus = null;

		// From Printer - received by the server

		public string status { get; set; } = string.Empty;
		public string printerMAC { get; set; } = string.Empty;
		public string uniqueID { get; set; } = string.Empty;
		public string statusCode { get; set; } = string.Empty;
		public bool printingInProgress { get; set; }
		public ClientActionResult[] clientAction { get; set; }
		public BarcodeReaderInfo[] barcodeReader { get; set; }
		public KeyboardInfo[] keyboard { get; set; }
		public DisplayInfo[] display { get; set; }

		// Functions

		[JsonIgnore]
		public PrinterStatus DecodedStatus
		{
			get
			{
				// A null or empty status gives null rather than a PrinterStatus.
				if (string.IsNullOrEmpty(status))
				{
					return null;
				}

				// The cache is checked against the text it was built from, because status has a
				// public setter and can change after the first decode.
				if (mDecodedStatus == null)
				{
					mDecodedStatus = new PrinterStatus(status);
				}
				else if (mDecodedStatus.mOriginalStatus != status)
				{
					mDecodedStatus = new PrinterStatus(status);
				}

				return mDecodedStatus;
			}
		}

		internal static string ToJson(PollRequest pollRequest, bool indented = false)
		{
			Formatting format = indented == true ? Formatting.Indented : Formatting.None;

			try
			{
				return JsonConvert.SerializeObject(pollRequest, format);
			}
			catch (Exception ex)
			{
				throw new Exception("Conversion from the POLL REQUEST failed.", ex);
			}
		}
		internal string ToJson(bool indented = false)
		{
			return ToJson(this, indented);
		}
		/// <summary>
		/// Arrays missing from the JSON stay null, so clientAction and the device arrays may be
		/// null after parsing.
		/// </summary>
		public static PollRequest FromJson(string pollRequest)
		{
			try
			{
				return JsonConvert.DeserializeObject<PollRequest>(pollRequest);
			}
			catch (Exception ex)
			{
				throw new Exception("Conversion to the POLL REQUEST failed.", ex);
			}
		}
	}
}
