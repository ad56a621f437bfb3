/*
 * Builds the server's reply to a poll: whether a job is ready, plus optional media types, delete
 * method, client action requests, device claims and display updates. Each optional member is left
 * out of the JSON while it is null. For example, a response with only jobReady set to true
 * serializes as {"jobReady":true}.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace MivaDex.CloudPrnt.CpMessage
{
	public class PollResponse
	{
		// From Server
		public bool jobReady { get; set; }
		/// <summary>
		/// An empty list is still written as []; only null is dropped.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<String> mediaTypes { get; set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String deleteMethod { get; set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ClientActionRequest> clientAction { get; set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<String> claimBarcodeReader { get; set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<String> claimKeyboard { get; set; }
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<DisplayUpdate> display { get; set; }

		/// <summary>
		/// Any serialization error is rethrown as a plain Exception, with the Json.NET error kept
		/// as the inner exception.
		/// </summary>
		public static String ToJson(PollResponse pollResponse, bool indented = false)
		{
			Formatting format = indented == true ? Formatting.Indented : Formatting.None;

			try
			{
				return JsonConvert.SerializeObject(pollResponse, format);
			}
			catch (Exception ex)
			{
				throw new Exception("Conversion to the POLL RESPONSE failed.", ex);
			}
		}

		public String ToJson(bool indented = false)
		{
			return ToJson(this, indented);
		}

		internal static PollResponse FromJson(string pollResponse)
		{
			try
			{
				return JsonConvert.DeserializeObject<PollResponse>(pollResponse);
			}
			catch (Exception ex)
			{
				throw new Exception("Conversion from the POLL RESPONSE failed.", ex);
			}
		}
	}
}
