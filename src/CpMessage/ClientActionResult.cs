/*
 * Holds one client action result read from a poll request: the request name and a raw JSON token,
 * which callers can read as a string or as a typed object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace MivaDex.CloudPrnt.CpMessage
{
	public class ClientActionResult
	{
		[JsonProperty]
		internal JToken result { get; set; }
		[JsonProperty]
		internal string request = string.Empty;

		[JsonIgnore]
		public ClientActions Type
		{
			get { return ClientActionRequest.ClientActionFromRequestString(request); }
			internal set { request = ClientActionRequest.ClientActionRequestString(value); }
		}

		[JsonIgnore]
		public string Request
		{
			get { return request; }
			internal set { request = value; }
		}

		[JsonIgnore]
		public string Result
		{
			get
			{
				// String tokens come back as their bare text without quotes; any other token, such
				// as an object or number, comes back as its JSON text.
				if (result.Type == JTokenType.String)
				{
					return result.Value<string>();
				}
				else
				{
					return result.ToString();
				}
			}
		}

		public object GetResultObject()
		{
			switch (result.Type)
			{
				case JTokenType.String:
					return result.Value<string>();

				case JTokenType.Object:
					// Only PageInfo object results become a typed value; other object results and
					// all other token kinds return null.
					if (Type == ClientActions.PageInfo)
					{
						return JsonConvert.DeserializeObject<PageInfo>(result.ToString());
					}
					break;

				default:
					break;
			}

			return null;
		}
	}
}
