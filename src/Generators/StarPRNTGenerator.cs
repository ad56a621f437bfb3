namespace MivaDex.CloudPrnt.Generators
{
	/// <summary>
	/// Star line mode (application/vnd.star.line) commands.
	/// </summary>
	public class StarPRNTGenerator : IDocumentGenerator
	{
		/// <summary>
		/// Medium widths in columns of the standard 12-dot (1.5 mm) character pitch.
		/// </summary>
		public const int mediumWidth2inch = 33;
		public const int mediumWidth1_5inch = 25;

		public byte[] InitializeDocument()
		{
			return new byte[] { 0x1B, 0x40 };
		}

		public byte[] Cut(bool feed, bool full)
		{
			int n = (full ? 0 : 1) + (feed ? 2 : 0);
			return new byte[] { 0x1B, 0x64, (byte)n };
		}

		public byte[] PartialCut(CutterPosition position)
		{
			return Cut(position == CutterPosition.cutter, false);
		}

		public byte[] OpenCashDrawer(int drawer, int onTime, int offTime)
		{
			byte drive = (byte)(drawer == 2 ? 0x1A : 0x07);
			return new byte[] { 0x1B, 0x07, (byte)(onTime / 10), (byte)(offTime / 10), drive };
		}

		public byte[] BuzzerPattern(int buzzer, int repeat, int onTime, int offTime)
		{
			return new byte[]
			{
				0x1B, 0x1D, 0x19, 0x11, (byte)buzzer, (byte)(onTime / 20), (byte)(offTime / 20),
				0x1B, 0x1D, 0x19, 0x12, (byte)buzzer, (byte)(repeat % 256), (byte)(repeat / 256)
			};
		}

		public byte[] SetMediumWidth(int width)
		{
			return new byte[] { 0x1B, 0x51, (byte)width };
		}

		// No paper-present or hold-print command is documented for these printers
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
