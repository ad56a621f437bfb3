/*
 * Converts a small text job to each supported media type and compares the exact bytes. The tests
 * cover the ESC/POS feature flag, conversion options, stream input and unsupported input.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using MivaDex.CloudPrnt.Documents;
using Xunit;

namespace MivaDex.CloudPrnt.Tests
{
	public class TextDocTests
	{
		private const string Text = "Caf\u00e9\n";

		private static byte[] convert(string format, ConversionOptions options)
		{
			string path = Path.GetTempFileName();
			try
			{
				// WriteAllText writes UTF-8 without a byte order mark, so é is stored as 0xC3
				// 0xA9.
				File.WriteAllText(path, Text);
				var doc = new TextDoc(path) { JobConversionOptions = options };
				var output = new MemoryStream();
				doc.convertTo(format, output);
				return output.ToArray();
			}
			finally
			{
				File.Delete(path);
			}
		}

		private static byte[] bytes(params int[] values)
		{
			return values.Select(v => (byte)v).ToArray();
		}

		[Fact]
		public void OutputFormatsFollowEscPosFlag()
		{
			try
			{
				// EnableEscPos is static and shared by all tests, so it is set explicitly here and
				// reset in finally.
				Features.EnableEscPos = false;
				var formats = new TextDoc("job.txt").OutputFormats;
				Assert.Equal(new[] { "text/plain", "application/vnd.star.line", "application/vnd.star.linematrix",
					"application/vnd.star.starprnt", "application/vnd.star.starprntl" }, formats);

				Features.EnableEscPos = true;
				Assert.Equal("application/vnd.star.escpos", new TextDoc("job.txt").OutputFormats.Last());
			}
			finally
			{
				Features.EnableEscPos = false;
			}
		}

		[Fact]
		public void ConvertsToPlainTextAndStarLineMode()
		{
			// Plain text is passed through unchanged, still in UTF-8.
			Assert.Equal(bytes(0x43, 0x61, 0x66, 0xC3, 0xA9, 0x0A), convert("text/plain", new ConversionOptions()));

			var options = new ConversionOptions { OpenCashDrawer = DrawerOpenTime.StartOfJob, BuzzerStartPattern = 1, BuzzerEndPattern = 2 };
			// The drawer opens with 200 ms on and 100 ms off, and both buzzer patterns run 200 ms
			// on and off. The width is 33 columns, é becomes the single byte 0xE9, and the default
			// partial cut with feed gives 0x03.
			var expected = bytes(
				0x1B, 0x40,
				0x1B, 0x07, 0x14, 0x0A, 0x07,
				0x1B, 0x1D, 0x19, 0x11, 0x01, 0x0A, 0x0A, 0x1B, 0x1D, 0x19, 0x12, 0x01, 0x01, 0x00,
				0x1B, 0x51, 0x21,
				0x1B, 0x1D, 0x74, 0x20,
				0x43, 0x61, 0x66, 0xE9, 0x0A,
				0x1B, 0x64, 0x03,
				0x1B, 0x1D, 0x19, 0x11, 0x01, 0x0A, 0x0A, 0x1B, 0x1D, 0x19, 0x12, 0x01, 0x02, 0x00);
			// The media type matches despite its capital letter and charset parameter.
			Assert.Equal(expected, convert("Application/vnd.star.line; charset=utf-8", options));
		}

		[Fact]
		public void Utf8JobSendsTextUnchanged()
		{
			var options = new ConversionOptions
			{
				SupportUTF8 = true,
				OpenCashDrawer = DrawerOpenTime.EndOfJob,
				DefaultFont = DeviceFont.Narrow,
				JobEndCutType = CutType.Full,
				JobEndFeedToCutter = false
			};
			// With SupportUTF8 the text keeps its two-byte é and no 0x1B 0x1D 0x74 0x20 sequence
			// is sent. A full cut without feed gives 0x00, and the drawer opens after the cut.
			var expected = bytes(
				0x1B, 0x40,
				0x1B, 0x51, 0x19,
				0x1B, 0x1D, 0x29, 0x55, 0x02, 0x00, 0x30, 0x01, 0x1B, 0x1D, 0x29, 0x55, 0x02, 0x00, 0x40, 0x00,
				0x43, 0x61, 0x66, 0xC3, 0xA9, 0x0A,
				0x1B, 0x64, 0x00,
				0x1B, 0x07, 0x14, 0x0A, 0x07);
			Assert.Equal(expected, convert("application/vnd.star.starprnt", options));
		}

		[Fact]
		public void ConvertsToEscPos()
		{
			var options = new ConversionOptions
			{
				OpenCashDrawer = DrawerOpenTime.StartOfJob,
				BuzzerStartPattern = 1,
				JobEndCutType = CutType.None,
				PaperPresentStatusControlType = PaperPresentStatusControl.Valid,
				HoldPrintControlType = HoldPrintControl.Valid
			};
			// No bytes appear for the paper-present and hold-print options, since the ESC/POS
			// generator returns empty arrays for both.
			var expected = bytes(
				0x1B, 0x40,
				0x1B, 0x70, 0x00, 0x64, 0x32,
				0x1B, 0x28, 0x41, 0x04, 0x00, 0x30, 0x01, 0x01, 0x04,
				0x1D, 0x57, 0x8C, 0x01,
				0x1B, 0x1D, 0x74, 0x20,
				0x43, 0x61, 0x66, 0xE9, 0x0A,
				0x1D, 0x56, 0x42, 0x00);
			Assert.Equal(expected, convert("application/vnd.star.escpos", options));
		}

		[Fact]
		public void StreamJobIsSentExactly()
		{
			var input = new byte[] { 0x48, 0x65, 0x6C, 0x6C, 0x6F, 0x2C, 0x20, 0x61, 0x6C, 0x6C };
			var output = new MemoryStream();
			new TextDoc(new MemoryStream(input)).convertTo("text/plain", output);
			Assert.Equal(input, output.ToArray());

			// A stream that cannot seek, as a request body is, has no Length.
			var compressed = new MemoryStream();
			// leaveOpen keeps compressed usable after the compressor is disposed, which writes the
			// gzip trailer before the stream is rewound.
			using (var zip = new GZipStream(compressed, CompressionMode.Compress, true))
				zip.Write(input, 0, input.Length);
			compressed.Position = 0;
			output = new MemoryStream();
			new TextDoc(new GZipStream(compressed, CompressionMode.Decompress)).convertTo("text/plain", output);
			Assert.Equal(input, output.ToArray());
		}

		[Fact]
		public void ErrorPaths()
		{
			Assert.Throws<NotSupportedException>(() => new TextDoc("").convertTo("text/plain", new MemoryStream()));
			// An unsupported media type writes nothing rather than throwing.
			Assert.Empty(convert("application/pdf", new ConversionOptions()));
		}
	}
}
