namespace MivaDex.CloudPrnt
{
	/// <summary>
	/// Options a document applies when it converts a job to a printer command language.
	/// By default the job ends with a partial cut after feeding to the cutter.
	/// </summary>
	public class ConversionOptions
	{
		/// <summary>
		/// Buzzer repeat counts at the start and end of the job; 0 sounds no buzzer.
		/// </summary>
		public int BuzzerStartPattern { get; set; }
		public int BuzzerEndPattern { get; set; }
		public DrawerOpenTime OpenCashDrawer { get; set; }
		public CutType JobEndCutType { get; set; } = CutType.Partial;
		public bool JobEndFeedToCutter { get; set; } = true;
		public DeviceFont DefaultFont { get; set; }
		public PaperPresentStatusControl PaperPresentStatusControlType { get; set; } = PaperPresentStatusControl.None;
		public HoldPrintControl HoldPrintControlType { get; set; } = HoldPrintControl.None;
		/// <summary>
		/// Sends the text as UTF-8 instead of converting it to code page 1252.
		/// </summary>
		public bool SupportUTF8 { get; set; }
	}
}
