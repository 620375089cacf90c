/*
 * Checks the netData serializer four ways: a login request nested in an ApcData envelope behind a
 * four-byte length prefix, nested lists and messages round-tripping, unknown fields surviving a
 * narrower type, and refusal of classes it has no model for. ToBytes and FromBytes wrap one shared
 * serializer over MemoryStream.
 */
using System;
using System.IO;
using System.Net;
using netData;
using Xunit;

namespace Game.Tests
{
    public class NetDataTests
    {
        static readonly ProtocolSeralizer Seralizer = new ProtocolSeralizer();

        static byte[] ToBytes(object message)
        {
            MemoryStream stream = new MemoryStream();
            Seralizer.Serialize(stream, message);
            return stream.ToArray();
        }

        static T FromBytes<T>(byte[] bytes) where T : class
        {
            // The as cast yields null, not an exception, when the result is another type, so a
            // mismatch surfaces at the first assert that reads a member.
            return Seralizer.Deserialize(new MemoryStream(bytes), null, typeof(T)) as T;
        }

        [Fact]
        public void RequestFramedInApcDataReadsBackWithPayload()
        {
            LoginParamsData req = new LoginParamsData();
            req.userName = "tester";
            req.password = "secret1";
            req.reLogin = 1;
            ApcData sendData = new ApcData();
            sendData.functionName = "pspLogin";
            // The inner request is serialized first and carried as opaque bytes, so the envelope
            // never needs the LoginParamsData type.
            sendData.bytes = ToBytes(req);
            sendData.sign = string.Empty;
            byte[] body = ToBytes(sendData);
            byte[] frame = new byte[body.Length + 4];
            // The prefix is written in network order, so a 100-byte body gets 00 00 00 64 in front
            // of it on any machine.
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(body.Length)).CopyTo(frame, 0);
            body.CopyTo(frame, 4);

            // Reads the prefix back the way a receiver would, then deserializes exactly len bytes
            // starting at offset 4.
            int len = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(frame, 0));
            Assert.Equal(frame.Length - 4, len);
            ApcData got = Seralizer.Deserialize(new MemoryStream(frame, 4, len), null, typeof(ApcData)) as ApcData;
            Assert.Equal("pspLogin", got.functionName);
            LoginParamsData payload = FromBytes<LoginParamsData>(got.bytes);
            Assert.Equal("tester", payload.userName);
            Assert.Equal("secret1", payload.password);
            Assert.Equal(1, payload.reLogin);
        }

        [Fact]
        public void NestedListAndNestedMessageRoundTrip()
        {
            VieData vie = new VieData();
            vie.rank = 3;
            VieData.ViePlayerData player = new VieData.ViePlayerData();
            player.name = "rival";
            // The two heroes set different fields, so both item order and per-item values are
            // checked.
            player.heros.Add(new VieData.VieHeroData { heroId = 7, star = 2 });
            player.heros.Add(new VieData.VieHeroData { heroId = 9, pos = 4 });
            vie.playerList.Add(player);
            vie.kuafuTeam = new TeamData();
            // This value is above the int maximum of 2147483647, so it only survives if heroId
            // travels as a 64-bit number.
            vie.kuafuTeam.pveTeam.Add(new TeamData.TeamHeroData { heroId = 12345678901L, pos = 2 });

            VieData back = FromBytes<VieData>(ToBytes(vie));
            Assert.Equal(3, back.rank);
            Assert.Equal("rival", back.playerList[0].name);
            Assert.Equal(new[] { 7, 9 }, back.playerList[0].heros.ConvertAll(h => h.heroId));
            Assert.Equal(4, back.playerList[0].heros[1].pos);
            Assert.Equal(12345678901L, back.kuafuTeam.pveTeam[0].heroId);
            Assert.Equal(2, back.kuafuTeam.pveTeam[0].pos);
        }

        [Fact]
        public void FieldTheReaderDoesNotKnowIsKept()
        {
            FriendData.TeamHeroData full = new FriendData.TeamHeroData { heroId = 5, tempID = 2, star = 4, fightValue = 900, awoke = 1 };
            // TeamData.TeamHeroData knows fields 1 and 2 only; 3 to 5 must survive a pass through it.
            TeamData.TeamHeroData narrow = FromBytes<TeamData.TeamHeroData>(ToBytes(full));
            Assert.Equal(5, narrow.heroId);
            // Only this second pass proves the point: narrow has no members for star, fightValue
            // or awoke, so those values can only come from data it kept.
            FriendData.TeamHeroData again = FromBytes<FriendData.TeamHeroData>(ToBytes(narrow));
            Assert.Equal(4, again.star);
            Assert.Equal(900, again.fightValue);
            Assert.Equal(1, again.awoke);
        }

        class NotAMessage { public int data; }

        [Fact]
        public void UnknownTypeIsRefused()
        {
            // Both writing and reading must throw for a class the serializer has no model for.
            Assert.ThrowsAny<InvalidOperationException>(() => ToBytes(new NotAMessage()));
            Assert.ThrowsAny<InvalidOperationException>(() => FromBytes<NotAMessage>(new byte[] { 0x08, 0x01 }));
        }
    }
}
