/*
 * Simulates the server side of one CloudPRNT poll using files. It parses the poll JSON, prints the
 * decoded status, client action results, scans and key presses, then builds and prints the reply.
 * With a job file, the reply sets jobReady and offers the job's output formats as media types. The
 * job is then converted to the requested media type and written to the output path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MivaDex.CloudPrnt.CpMessage;
using MivaDex.CloudPrnt.Documents;

namespace MivaDex.CloudPrnt.Example
{
	/// <summary>
	/// Plays the server's part: reads a printer's poll, prints what it holds and the reply, and
	/// converts a job to the media type the printer asks for.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			// Exactly one argument (the poll) or four (poll, job, media type, output path) are
			// accepted; anything else exits with code 1.
			if (args.Length != 1 && args.Length != 4)
			{
				Console.Error.WriteLine("usage: Example <poll.json> [<job.txt> <media type> <out file>]");
				return 1;
			}

			var poll = PollRequest.FromJson(File.ReadAllText(args[0]));
			var status = poll.DecodedStatus;
			if (status != null)
			{
				Console.WriteLine($"status {poll.status}: online={status.Online} coverOpen={status.CoverOpen} "
					+ $"compulsionSwitch={status.CompulsionSwitch} overTemperature={status.OverTemperature} "
					+ $"unrecoverableError={status.UnrecoverableError} cutterError={status.CutterError} "
					+ $"mechanicalError={status.MechanicalError} receiveBufferOverflow={status.ReceiveBufferOverflow} "
					+ $"paperEmpty={status.PaperEmpty} paperLow={status.PaperLow}");
			}
			// Lists absent from the poll JSON come through as null, so each loop falls back to an
			// empty array.
			foreach (var action in poll.clientAction ?? new ClientActionResult[0])
			{
				Console.WriteLine($"client action {action.Type}: {action.Result}");
				if (action.GetResultObject() is PageInfo page)
					Console.WriteLine($"  paper width {page.PaperWidthMM} mm, print width {page.PrintWidthMM} mm");
			}

			TextDoc job = args.Length == 4 ? new TextDoc(args[1]) : null;
			// Every reply requests page info, so the next poll's client action results carry the
			// PageInfo printed above.
			var reply = new PollResponse
			{
				jobReady = job != null,
				mediaTypes = job != null ? new List<string>(job.OutputFormats) : null,
				clientAction = new List<ClientActionRequest> { new ClientActionRequest(ClientActions.PageInfo, "") }
			};
			foreach (var reader in poll.barcodeReader ?? new BarcodeReaderInfo[0])
			{
				foreach (var scan in reader.scan ?? new BarcodeReaderScan[0])
					Console.WriteLine($"scan from {reader.name}: {scan.data}");
				// Only readers that are connected and not yet claimed get claimed; ??= creates the
				// list on first use, so it stays null and is left out of the JSON when nothing is
				// claimed.
				if (reader.status != null && reader.status.connected && !reader.status.claimed)
					(reply.claimBarcodeReader ??= new List<string>()).Add(reader.name);
			}
			foreach (var keyboard in poll.keyboard ?? new KeyboardInfo[0])
			{
				Console.WriteLine($"key presses from {keyboard.name}: {keyboard.keyPresses}");
				if (keyboard.status != null && keyboard.status.connected && !keyboard.status.claimed)
					(reply.claimKeyboard ??= new List<string>()).Add(keyboard.name);
			}
			foreach (var display in poll.display ?? new DisplayInfo[0])
			{
				if (display.status != null && display.status.connected)
					(reply.display ??= new List<DisplayUpdate>()).Add(new DisplayUpdate { name = display.name, message = "Thank you" });
			}
			Console.WriteLine(reply.ToJson(true));

			if (job != null)
			{
				using (var output = File.Create(args[3]))
				{
					job.convertTo(args[2], output);
					Console.WriteLine($"wrote {output.Length} bytes of {args[2]} to {args[3]}");
				}
			}
			return 0;
		}
	}
}
