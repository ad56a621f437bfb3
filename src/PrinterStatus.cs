using System;
using System.Text.RegularExpressions;

namespace MivaDex.CloudPrnt
{
	/// <summary>
	/// The printer's automatic status (ASB), decoded from the hex byte pairs of a poll's status.
	/// Whitespace is ignored and missing bytes read as 0.
	/// </summary>
	public class PrinterStatus
	{
		internal string mOriginalStatus;

		internal PrinterStatus(string status)
		{
			mOriginalStatus = status;
			string hex = Regex.Replace(status, @"\s", "");

			int byte3 = asbByte(hex, 3);
			int byte4 = asbByte(hex, 4);
			int byte5 = asbByte(hex, 5);
			int byte6 = asbByte(hex, 6);

			CompulsionSwitch = (byte3 & 0x04) != 0;
			Online = (byte3 & 0x08) == 0;
			CoverOpen = (byte3 & 0x20) != 0;
			MechanicalError = (byte4 & 0x04) != 0;
			CutterError = (byte4 & 0x08) != 0;
			UnrecoverableError = (byte4 & 0x20) != 0;
			OverTemperature = (byte4 & 0x40) != 0;
			ReceiveBufferOverflow = (byte5 & 0x40) != 0;
			PaperLow = (byte6 & 0x04) != 0;
			PaperEmpty = (byte6 & 0x08) != 0;
		}

		public bool Online { get; }
		public bool CoverOpen { get; }
		public bool CompulsionSwitch { get; }
		public bool OverTemperature { get; }
		public bool UnrecoverableError { get; }
		public bool CutterError { get; }
		public bool MechanicalError { get; }
		public bool ReceiveBufferOverflow { get; }
		public bool PaperEmpty { get; }
		public bool PaperLow { get; }

		// Returns ASB byte number (counted from 1), or 0 when the status is too short to hold it
		private static int asbByte(string hex, int number)
		{
			int index = (number - 1) * 2;
			if (index + 2 > hex.Length)
				return 0;
			return Convert.ToInt32(hex.Substring(index, 2), 16);
		}
	}
}
