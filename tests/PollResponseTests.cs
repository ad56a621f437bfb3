/*
 * Checks the JSON of a poll reply and that each ClientActions value maps to its wire name and
 * back.
 */
using System;
using System.Collections.Generic;
using MivaDex.CloudPrnt.CpMessage;
using Xunit;

namespace MivaDex.CloudPrnt.Tests
{
	public class PollResponseTests
	{
		[Fact]
		public void ReplyJsonLeavesOutNullsAndUsesWireNames()
		{
			var reply = new PollResponse
			{
				jobReady = true,
				clientAction = new List<ClientActionRequest> { new ClientActionRequest(ClientActions.PageInfo, "") }
			};

			// Null fields such as mediaTypes are omitted, and the action uses the request and
			// options names.
			Assert.Equal(@"{""jobReady"":true,""clientAction"":[{""request"":""PAGE_INFO"",""options"":""""}]}", reply.ToJson());
		}

		[Fact]
		public void EveryClientActionSurvivesItsWireName()
		{
			foreach (ClientActions action in Enum.GetValues(typeof(ClientActions)))
			{
				Assert.Equal(action, new ClientActionRequest(action, "").Type);
			}
			Assert.Equal("", ClientActionRequest.ClientActionRequestString(ClientActions.Other));
			// Other has an empty wire name, and an unknown name reads back as Other.
			Assert.Equal(ClientActions.Other, new ClientActionRequest("NOT_AN_ACTION", "").Type);
		}
	}
}
