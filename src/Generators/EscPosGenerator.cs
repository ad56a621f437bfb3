/*
 * Builds ESC/POS command bytes for the generator interface, scaling millisecond times to the units
 * each command takes.
 */
namespace MivaDex.CloudPrnt.Generators
{
	/// <summary>
	/// ESC/POS (application/vnd.star.escpos) commands.
	/// </summary>
	public class EscPosGenerator : IDocumentGenerator
	{
		public byte[] InitializeDocument()
		{
			return new byte[] { 0x1B, 0x40 };
		}

		public byte[] Cut(bool feed, bool full)
		{
			if (feed)
				return new byte[] { 0x1D, 0x56, (byte)(full ? 0x41 : 0x42), 0x00 };
			return new byte[] { 0x1D, 0x56, (byte)(full ? 0x00 : 0x01) };
		}

		public byte[] PartialCut(CutterPosition position)
		{
			return Cut(position == CutterPosition.cutter, false);
		}

		public byte[] OpenCashDrawer(int drawer, int onTime, int offTime)
		{
			byte pin = (byte)(drawer == 2 ? 1 : 0);
			// With 200 ms on and 100 ms off the command carries 0x64 and 0x32; drawer 2 drives pin
			// 1, and any other drawer drives pin 0.
			return new byte[] { 0x1B, 0x70, pin, (byte)(onTime / 2), (byte)(offTime / 2) };
		}

		public byte[] BuzzerPattern(int buzzer, int repeat, int onTime, int offTime)
		{
			return new byte[] { 0x1B, 0x28, 0x41, 0x04, 0x00, 0x30, (byte)buzzer, (byte)repeat, (byte)((onTime + offTime) / 100) };
		}

		public byte[] SetMediumWidth(int width)
		{
			// Columns become 12-dot widths: 33 columns give 396 dots, sent low byte first as 0x8C
			// 0x01.
			int dots = width * 12;
			return new byte[] { 0x1D, 0x57, (byte)(dots % 256), (byte)(dots / 256) };
		}

		// ESC/POS has no paper-present or hold-print command
		public byte[] Pstatus(int n)
		{
			return new byte[0];
		}

		public byte[] HoldPrint(int n)
		{
			return new byte[0];
		}
	}
}
