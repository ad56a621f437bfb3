/*
 * Checks that poll JSON parses into PollRequest fields and that the hex status decodes into the
 * expected flags. It also checks that a PAGE_INFO result gives a PageInfo, and that malformed JSON
 * is wrapped in a plain Exception.
 */
using System;
using System.Linq;
using MivaDex.CloudPrnt.CpMessage;
using Newtonsoft.Json;
using Xunit;

namespace MivaDex.CloudPrnt.Tests
{
	public class PollRequestTests
	{
		// The names of the status flags that are set, in declaration order
		private static string flags(PrinterStatus status)
		{
			// Every public property of PrinterStatus is a bool, so the cast holds for each one.
			return string.Join(" ", typeof(PrinterStatus).GetProperties().Where(p => (bool)p.GetValue(status)).Select(p => p.Name));
		}

		[Fact]
		public void ParsesPollWithDecodedStatus()
		{
			var poll = PollRequest.FromJson(@"{ ""status"": ""23 86 28 24 40 04 00 00 00"", ""printerMAC"": ""00:11:62:0a:0b:0c"",
				""printingInProgress"": true,
				""barcodeReader"": [ { ""name"": ""scanner1"", ""status"": { ""connected"": true }, ""scan"": [ { ""data"": ""12345"" } ] } ],
				""keyboard"": [ { ""name"": ""keyboard1"", ""keyPresses"": ""ab"" } ] }");

			Assert.Equal("00:11:62:0a:0b:0c", poll.printerMAC);
			Assert.True(poll.printingInProgress);
			Assert.True(poll.barcodeReader[0].status.connected);
			Assert.Equal("12345", poll.barcodeReader[0].scan[0].data);
			Assert.Equal("ab", poll.keyboard[0].keyPresses);

			// Byte 3 is 0x28, which sets CoverOpen and clears Online; byte 4 is 0x24, giving
			// MechanicalError and UnrecoverableError. Byte 5 (0x40) gives ReceiveBufferOverflow
			// and byte 6 (0x04) gives PaperLow.
			Assert.Equal("CoverOpen UnrecoverableError MechanicalError ReceiveBufferOverflow PaperLow", flags(poll.DecodedStatus));
		}

		[Fact]
		public void DecodedStatusFollowsStatusChanges()
		{
			var poll = PollRequest.FromJson(@"{ ""status"": ""238604480008"" }");
			var first = poll.DecodedStatus;
			// The decoded status is reused while status is unchanged. Byte 3 is 0x04, which leaves
			// Online set and adds CompulsionSwitch; byte 4 (0x48) gives OverTemperature and
			// CutterError, and byte 6 (0x08) gives PaperEmpty.
			Assert.Same(first, poll.DecodedStatus);
			Assert.Equal("Online CompulsionSwitch OverTemperature CutterError PaperEmpty", flags(first));

			// The missing bytes read as 0.
			poll.status = "23 86";
			Assert.Equal("Online", flags(poll.DecodedStatus));

			poll.status = "";
			// An empty status decodes to null rather than to all flags clear.
			Assert.Null(poll.DecodedStatus);
		}

		[Fact]
		public void PageInfoResultGivesPageInfo()
		{
			var poll = PollRequest.FromJson(@"{ ""clientAction"": [ { ""request"": ""PAGE_INFO"",
				""result"": { ""paperWidth"": ""80"", ""printWidth"": ""72"", ""horizontalResolution"": ""8"", ""verticalResolution"": ""8"" } } ] }");

			var result = poll.clientAction[0];
			Assert.Equal(ClientActions.PageInfo, result.Type);
			var page = Assert.IsType<PageInfo>(result.GetResultObject());
			Assert.Equal(80, page.PaperWidthMM);
			Assert.Equal(72, page.PrintWidthMM);
		}

		[Fact]
		public void InvalidJsonGivesWrappedException()
		{
			var ex = Assert.Throws<Exception>(() => PollRequest.FromJson("{ \"status\": "));
			Assert.Equal("Conversion to the POLL REQUEST failed.", ex.Message);
			Assert.IsAssignableFrom<JsonException>(ex.InnerException);
		}
	}
}
