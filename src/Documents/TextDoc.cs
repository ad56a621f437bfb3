/*
 * Turns a plain text document, given as a file path or a stream, into one of several printer data
 * formats chosen by media type. convertTo reads the whole source into a byte array and then either
 * copies it unchanged or passes it with a generator to encodeStarPRNT. That method wraps the text
 * in initialization, paper-present, drawer, buzzer, width, encoding, cut and hold-print commands
 * taken from JobConversionOptions, and the printer receives the commands in the order they are
 * written. The escpos type appears in OutputFormats only when Features.EnableEscPos is set, but
 * convertTo accepts it either way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MivaDex.CloudPrnt.Generators;

namespace MivaDex.CloudPrnt.Documents
{
	public class TextDoc : ICpDocument
	{
		// Properties

		private string mFilename = string.Empty;
		/// <summary>
		/// Each constructor sets only one source, either this stream or mFilename, and convertTo
		/// checks the stream first.
		/// </summary>
		private Stream mInputStream = null;
		private string[] mOutputFormats = null;

		public ConversionOptions JobConversionOptions { get; set; } = new ConversionOptions();

		public TextDoc(string fileName)
		{
			mFilename = fileName;
			mOutputFormats = populateOutputFormats();
		}

		public TextDoc(System.IO.Stream input)
		{
			mInputStream = input;
			mOutputFormats = populateOutputFormats();
		}

		/// <summary>
		/// Closes the stream that was passed to the constructor when this object is finalized.
		/// </summary>
		~TextDoc()
		{
			if (mInputStream != null)
				mInputStream.Close();
		}

		public string NativeFormat
		{
			get
			{
				return "text/plain";
			}
		}

		public string[] OutputFormats
		{
			get
			{
				return mOutputFormats;
			}
		}

		public void convertTo(String requestFormat, Stream outStream)
		{
			// Parameters after a semicolon are ignored, so "Application/Vnd.Star.Line; x=1" is
			// trimmed and lower-cased to "application/vnd.star.line" before matching.
			var reqfmt = requestFormat.Split(';');
			byte[] document = null;

			if (mInputStream != null)
			{
				// The stream is read from its current position to the end, so a second convertTo
				// on the same stream gets no bytes.
				document = convertInputStreamToBytes(mInputStream);
			}
			else if (!string.IsNullOrEmpty(mFilename))
			{
				document = File.ReadAllBytes(mFilename);
			}
			else
			{
				// Reached when the stream constructor received null or the file name is null or
				// empty.
				throw new NotSupportedException("No documents loaded to convert.");
			}

			switch (reqfmt[0].ToLower().Trim())
			{
				case "text/plain":
					copyStreamStandard(document, outStream);
					break;

				case "application/vnd.star.line":
					encodeStarPRNT(document, new StarPRNTGenerator(), outStream);
					break;

				case "application/vnd.star.linematrix":
					encodeStarPRNT(document, new StarDotMatrixGenerator(), outStream);
					break;

				case "application/vnd.star.starprntl":
					encodeStarPRNT(document, new StarPRNTLGenerator(), outStream);
					break;

				case "application/vnd.star.starprnt":
					encodeStarPRNT(document, new StarPDFGenerator(), outStream);
					break;

				case "application/vnd.star.escpos":
					encodeStarPRNT(document, new EscPosGenerator(), outStream);
					break;

				default:
					// An unrecognized format writes nothing and raises no error.
					break;
			}
		}

		private void encodeStarPRNT(byte[] document, IDocumentGenerator docGen, Stream outStream)
		{
			// All command blocks are built before anything is written, including blocks the
			// options leave unused.
			var buzzerStartPattern = docGen.BuzzerPattern(1, JobConversionOptions.BuzzerStartPattern, 200, 200);
			var buzzerEndPattern = docGen.BuzzerPattern(1, JobConversionOptions.BuzzerEndPattern, 200, 200);
			var openCashDrawer = docGen.OpenCashDrawer(1, 200, 100);

			byte[] cutBytes;
			// With CutType.None, a PartialCut at CutterPosition.cutter is still sent when
			// JobEndFeedToCutter is set; otherwise the cut block is empty.
			if (JobConversionOptions.JobEndCutType == CutType.None)
			{
				if (JobConversionOptions.JobEndFeedToCutter == true)
				{
					cutBytes = docGen.PartialCut(CutterPosition.cutter);
				}
				else
				{
					cutBytes = new byte[0];
				}
			}
			else
			{
				// Full is passed as true and Partial as false, together with the feed flag.
				cutBytes = docGen.Cut(JobConversionOptions.JobEndFeedToCutter, JobConversionOptions.JobEndCutType == CutType.Full);
			}

			byte[] initializeDocument = docGen.InitializeDocument();

			byte[] setMediumWidth;
			// The Narrow font selects the 1.5 inch constant and any other font the 2 inch one;
			// both constants are read from StarPRNTGenerator whichever generator is in use.
			if (JobConversionOptions.DefaultFont == DeviceFont.Narrow)
				setMediumWidth = docGen.SetMediumWidth(StarPRNTGenerator.mediumWidth1_5inch);
			else
				setMediumWidth = docGen.SetMediumWidth(StarPRNTGenerator.mediumWidth2inch);

			// The initialize command is always the first block written to outStream.
			outStream.Write(initializeDocument, 0, initializeDocument.Length);

			// Paper-present and hold-print settings map Valid to 1, Invalid to 0 and Default to
			// 255, and None writes nothing.
			if (JobConversionOptions.PaperPresentStatusControlType != PaperPresentStatusControl.None)
			{
				byte[] pstatus;
				if (JobConversionOptions.PaperPresentStatusControlType == PaperPresentStatusControl.Valid)
				{
					pstatus = docGen.Pstatus(1);
				}
				else if (JobConversionOptions.PaperPresentStatusControlType == PaperPresentStatusControl.Invalid)
				{
					pstatus = docGen.Pstatus(0);
				}
				else // Default
				{
					pstatus = docGen.Pstatus(255);
				}
				outStream.Write(pstatus, 0, pstatus.Length);
			}

			if (JobConversionOptions.OpenCashDrawer == DrawerOpenTime.StartOfJob)
			{
				outStream.Write(openCashDrawer, 0, openCashDrawer.Length);
			}
			if (JobConversionOptions.BuzzerStartPattern != 0)
			{
				outStream.Write(buzzerStartPattern, 0, buzzerStartPattern.Length);
			}

			// The medium width follows the start-of-job drawer and buzzer commands and comes
			// before the text.
			outStream.Write(setMediumWidth, 0, setMediumWidth.Length);

			if (JobConversionOptions.SupportUTF8)
			{
				sendUTF8CharacterCommand(document, outStream);
			}
			else
			{
				sendLanguageEncodingCommand(document, outStream);
			}

			// The cut follows the text, and the end-of-job drawer, end buzzer and hold-print
			// commands follow the cut.
			outStream.Write(cutBytes, 0, cutBytes.Length);

			if (JobConversionOptions.OpenCashDrawer == DrawerOpenTime.EndOfJob)
			{
				outStream.Write(openCashDrawer, 0, openCashDrawer.Length);
			}
			if (JobConversionOptions.BuzzerEndPattern != 0)
			{
				outStream.Write(buzzerEndPattern, 0, buzzerEndPattern.Length);
			}

			if (JobConversionOptions.HoldPrintControlType != HoldPrintControl.None)
			{
				byte[] holdPrintControl;
				if (JobConversionOptions.HoldPrintControlType == HoldPrintControl.Valid)
					holdPrintControl = docGen.HoldPrint(1);
				else if (JobConversionOptions.HoldPrintControlType == HoldPrintControl.Invalid)
					holdPrintControl = docGen.HoldPrint(0);
				else // Default
					holdPrintControl = docGen.HoldPrint(255);
				outStream.Write(holdPrintControl, 0, holdPrintControl.Length);
			}
		}

		// Reads all of the data from the input stream and returns it as a byte array
		private byte[] convertInputStreamToBytes(Stream input)
		{
			// The whole input is buffered in memory; only the bytes read are returned.
			MemoryStream ms = new MemoryStream();
			input.CopyTo(ms);
			return ms.ToArray();
		}

		// Returns the supported output formats
		private string[] populateOutputFormats()
		{
			var outputFormats = new List<string>();
			outputFormats.Add("text/plain");

			outputFormats.Add("application/vnd.star.line");
			outputFormats.Add("application/vnd.star.linematrix");
			outputFormats.Add("application/vnd.star.starprnt");
			outputFormats.Add("application/vnd.star.starprntl");
			if (Features.EnableEscPos)
				outputFormats.Add("application/vnd.star.escpos");

			return outputFormats.ToArray();
		}

		// Copies the document bytes unchanged to the output stream
		private void copyStreamStandard(byte[] document, Stream outStream)
		{
			outStream.Write(document, 0, document.Length);
		}

		// Selects code page 1252 on the printer, then sends the document text converted from UTF-8 to code page 1252
		private void sendLanguageEncodingCommand(byte[] document, Stream outStream)
		{
			byte[] setEncodingCommand = { 0x1B, 0x1D, 0x74, 0x20 };

			outStream.Write(setEncodingCommand, 0, setEncodingCommand.Length);

			// The input is taken as UTF-8, and Encoding.UTF8 decodes invalid byte sequences as
			// U+FFFD.
			var docString = System.Text.Encoding.UTF8.GetString(document);
			// Code page 1252 is only available from GetEncoding on .NET Core after this provider
			// is registered.
			System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);

			// Characters that code page 1252 lacks are encoded through that encoding's default
			// fallback.
			var docBytes = System.Text.Encoding.GetEncoding(1252).GetBytes(docString);
			outStream.Write(docBytes, 0, docBytes.Length);
		}

		// Selects UTF-8 character encoding on the printer and sends the document bytes as they are
		private void sendUTF8CharacterCommand(byte[] document, Stream outStream)
		{
			byte[] utf8CMD = { 0x1B, 0x1D, 0x29, 0x55, 0x02, 0x00, 0x30, 0x01, 0x1B, 0x1D, 0x29, 0x55, 0x02, 0x00, 0x40, 0x00 };

			// The document bytes are written unchanged after the command, so they must already be
			// UTF-8.
			outStream.Write(utf8CMD, 0, utf8CMD.Length);
			outStream.Write(document, 0, document.Length);
		}
	}
}
