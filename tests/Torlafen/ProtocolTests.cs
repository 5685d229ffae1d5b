/*
 * Checks three parts of the TORLAFEN protocol library. The first is a Serializer round trip of
 * ContractMessage subtypes, including inherited fields and nested lists. The second is that
 * ProtoSocket over PacketSocket frames each message with an Int32 length prefix, in both
 * directions over a loopback connection. The third is that DOM.Diff treats a price listed twice as
 * one level and leaves the book as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using TORLAFEN.CommLib;
using TORLAFEN.Protocol;
using Xunit;
using Data = TORLAFEN.Data;

namespace DallaNix.Tests.Torlafen {
	public class ProtocolTests {
		/// <summary>
		/// Only id, symbol and strike vary; the expiry and kind are fixed so they can be checked
		/// after the round trip.
		/// </summary>
		static Data.Contract Contract(int id, string symbol, double strike) {
			return new Data.Contract { ID = id, Symbol = symbol, Strike = strike, ExpirationDate = new DateTime(2026, 12, 18), ContractKind = Data.ContractKind.Future };
		}

		[Fact]
		public void SubtypeWithNestedListAndInheritedFieldsComesBackEqual() {
			// Serialized through the base type ContractMessage, so the subtype must be recorded in
			// the data.
			ContractMessage sent = new ContractMessage.SymbolLookupResponse {
				Request = new Data.SymbolLookupCriteria { SearchText = "ES" },
				Contracts = new List<Data.Contract> { Contract(5, "ESZ6", 0), Contract(-300, "ESH7", 4500.25) },
			};

			// The as cast gives null if the subtype is lost, which Assert.NotNull catches.
			var got = Serializer.Deserialize<ContractMessage>(Serializer.Serialize(sent)) as ContractMessage.SymbolLookupResponse;

			Assert.NotNull(got);
			Assert.Equal("ES", got.Request.SearchText);
			// BaseContracts was never set, so it must stay null rather than become an empty list.
			Assert.Null(got.BaseContracts);
			Assert.Equal(2, got.Contracts.Count);
			// A negative id and a fractional strike must survive encoding unchanged.
			Assert.Equal(-300, got.Contracts[1].ID);
			Assert.Equal("ESH7", got.Contracts[1].Symbol);
			Assert.Equal(4500.25, got.Contracts[1].Strike);
			Assert.Equal(new DateTime(2026, 12, 18), got.Contracts[0].ExpirationDate);
			Assert.Equal(Data.ContractKind.Future, got.Contracts[0].ContractKind);

			// A subtype of a subtype keeps the fields it inherits (RequestID, Contract).
			var created = Serializer.Deserialize<ContractMessage>(Serializer.Serialize<ContractMessage>(
				new ContractMessage.CreateContractResponse { RequestID = 9, Contract = Contract(7, "NQZ6", 0) }));
			Assert.IsType<ContractMessage.CreateContractResponse>(created);
			Assert.Equal(9, ((ContractMessage.CreateContractResponse)created).RequestID);
			Assert.Equal("NQZ6", ((ContractMessage.CreateContractResponse)created).Contract.Symbol);
		}

		[Fact]
		public void ClientSocketFramesEachMessageWithItsLength() {
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			using (var client = new TcpClient()) {
				client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
				using (var server = listener.AcceptSocket()) {
					var proto = new ProtoSocket(new PacketSocket(client.Client));
					proto.Write(new ClientRequest { Logon = new LogonRequest { UserName = "trader", Password = "pw", SessionID = 3 } });

					var stream = new NetworkStream(server);
					var reader = new BinaryReader(stream);
					// BinaryReader reads a little-endian Int32 length, then exactly that many
					// message bytes.
					int length = reader.ReadInt32();
					var logon = Serializer.Deserialize<ClientRequest>(reader.ReadBytes(length)).Logon;
					Assert.Equal("trader", logon.UserName);
					Assert.Equal(3, logon.SessionID);

					var answer = Serializer.Serialize(new ClientResponse { PacketNo = 12 });
					var writer = new BinaryWriter(stream);
					writer.Write(answer.Length);
					writer.Write(answer);
					// Flushed so that the bytes reach the socket before the client blocks in Read.
					writer.Flush();
					Assert.Equal(12, proto.Read<ClientResponse>().PacketNo);
				}
			}
			listener.Stop();
		}

		[Fact]
		public void DomDiffMergesOnePriceListedTwiceWithoutChangingTheBook() {
			// Two bid entries at 4500, sizes 10 and 5, add up to 15, which matches the single
			// level in next.
			var book = new Data.DOM { Bids = new List<Data.PriceLevel> { new Data.PriceLevel { Price = 4500, Size = 10 }, new Data.PriceLevel { Price = 4500, Size = 5 } }, Asks = new List<Data.PriceLevel>() };
			var next = new Data.DOM { Bids = new List<Data.PriceLevel> { new Data.PriceLevel { Price = 4500, Size = 15 } }, Asks = new List<Data.PriceLevel>() };

			Assert.Empty(book.Diff(next).Bids);
			// Diff must not merge the entries in place: the first one keeps its size of 10.
			Assert.Equal(10u, book.Bids[0].Size);
			// A second call gives the same empty result, which confirms the book was left
			// unchanged.
			Assert.Empty(book.Diff(next).Bids);
		}
	}
}
