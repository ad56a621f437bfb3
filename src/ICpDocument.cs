/*
 * Declares the option enums used for print jobs and the contract a convertible document meets: a
 * native format, its output formats, per-job options and a conversion that writes to a stream.
 */
using System.IO;

namespace MivaDex.CloudPrnt
{
	public enum DrawerOpenTime
	{
		None = 0,
		StartOfJob,
		EndOfJob
	}

	public enum CutType
	{
		None = 0,
		Full,
		Partial
	}

	/// <summary>
	/// Default is the zero value here and in HoldPrintControl, so an unset option is Default, not
	/// None.
	/// </summary>
	public enum PaperPresentStatusControl
	{
		Default,
		Valid,
		Invalid,
		None
	}

	public enum HoldPrintControl
	{
		Default,
		Valid,
		Invalid,
		None
	}

	public enum DeviceFont
	{
		Standard,
		Narrow
	}

	public interface ICpDocument
	{
		string NativeFormat { get; }
		string[] OutputFormats { get; }
		ConversionOptions JobConversionOptions { get; set; }

		void convertTo(string requestFormat, Stream outStream);
	}
}
