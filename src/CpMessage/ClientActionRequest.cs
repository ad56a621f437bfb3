/*
 * Maps client action kinds to upper-case, underscore-separated wire names and back, and carries
 * one action request as a request name plus an options string. Json.NET writes only the two
 * private fields, since the public Request, Type and Options properties are marked JsonIgnore.
 * Type is recomputed from the stored name on every read. A name set through Request or the string
 * constructor that matches no action reads back as Other, but its text is kept and still
 * serialized.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace MivaDex.CloudPrnt.CpMessage
{
	public enum ClientActions
	{
		Other = 0x00,
		ClientType,
		ClientVersion,
		PrinterModel,
		PrinterFirmware,
		Encodings,
		SetID,
		GetPollInterval,
		PageInfo,
		PaperPresentStatusMonitor,
		PaperPresentStatusControl,
		HoldPrintControl
	};

	public class ClientActionRequest
	{
		/// <summary>
		/// Other and any unmapped value give an empty string, so setting Type to Other stores an
		/// empty request name.
		/// </summary>
		public static string ClientActionRequestString(ClientActions type)
		{
			switch (type)
			{
				case ClientActions.ClientType:
					return "CLIENT_TYPE";
				case ClientActions.ClientVersion:
					return "CLIENT_VERSION";
				case ClientActions.PrinterModel:
					return "PRINTER_MODEL";
				case ClientActions.PrinterFirmware:
					return "PRINTER_FIRMWARE";
				case ClientActions.Encodings:
					return "ENCODINGS";
				case ClientActions.SetID:
					return "SET_ID";
				case ClientActions.GetPollInterval:
					return "GET_POLL_INTERVAL";
				case ClientActions.PageInfo:
					return "PAGE_INFO";
				case ClientActions.PaperPresentStatusMonitor:
					return "PAPER_PRESENT_STATUS_MONITOR";
				case ClientActions.PaperPresentStatusControl:
					return "PAPER_PRESENT_STATUS_CONTROL";
				case ClientActions.HoldPrintControl:
					return "HOLD_PRINT_CONTROL";
				default:
					return "";
			}
		}

		/// <summary>
		/// Ignores case and underscores, so the wire names produced above map back to their actions.
		/// </summary>
		public static ClientActions ClientActionFromRequestString(string request)
		{
			// A null request stays null through the null-conditional, matches no case and yields
			// Other; for example "Page_Info" becomes "pageinfo" and returns PageInfo.
			switch (request?.Replace("_", "").ToLowerInvariant())
			{
				case "clienttype":
					return ClientActions.ClientType;
				case "clientversion":
					return ClientActions.ClientVersion;
				case "printermodel":
					return ClientActions.PrinterModel;
				case "printerfirmware":
					return ClientActions.PrinterFirmware;
				case "encodings":
					return ClientActions.Encodings;
				case "setid":
					return ClientActions.SetID;
				case "getpollinterval":
					return ClientActions.GetPollInterval;
				case "pageinfo":
					return ClientActions.PageInfo;
				case "paperpresentstatusmonitor":
					return ClientActions.PaperPresentStatusMonitor;
				case "paperpresentstatuscontrol":
					return ClientActions.PaperPresentStatusControl;
				case "holdprintcontrol":
					return ClientActions.HoldPrintControl;
				default:
					return ClientActions.Other;
			}
		}

		// Properties
		[JsonProperty]
		private string request = string.Empty;
		[JsonProperty]
		private string options = string.Empty;

		// Constructors
		public ClientActionRequest()
		{ }
		public ClientActionRequest(ClientActions type, string options)
		{
			this.Type = type;
			this.Options = options;
		}
		/// <summary>
		/// Stores the request text verbatim without passing it through the action mapping, so names
		/// that ClientActions lacks can still be sent.
		/// </summary>
		public ClientActionRequest(string request, string options)
		{
			this.request = request;
			this.Options = options;
		}

		[JsonIgnore]
		public string Request
		{
			get { return request; }
			set { request = value; }
		}

		[JsonIgnore]
		public ClientActions Type
		{
			get { return ClientActionRequest.ClientActionFromRequestString(this.request); }
			// The setter stores the canonical wire name, so a round trip through Type normalizes
			// the text; the getter reparses it on each access.
			set { request = ClientActionRequest.ClientActionRequestString(value); }
		}

		[JsonIgnore]
		public string Options
		{
			get { return options; }
			set { options = value; }
		}
	}
}
