using System.IO;
using ProtoBuf;
using Xunit;

namespace Seed.Tests
{
    public class ProtocolTests
    {
        // The handshake reply decodes under the contract the tree declares: tag 1 server_time, support defaulting to true.
        [Fact]
        public void OnStartResponseDecodesUnderItsContract()
        {
            var sent = new shared.OnStartResponse { server_time = 1700000000123L, private_key = "k3y" };
            var stream = new MemoryStream();
            Serializer.Serialize(stream, sent);
            stream.Position = 0;

            var got = Serializer.Deserialize<shared.OnStartResponse>(stream);

            Assert.Equal(1700000000123L, got.server_time);
            Assert.Equal("k3y", got.private_key);
            Assert.True(got.support);
        }
    }
}
