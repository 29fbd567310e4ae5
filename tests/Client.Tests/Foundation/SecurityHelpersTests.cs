/*
 * Checks the portable security helpers: hex text in both directions, a byte buffer read and
 * written in each byte order, and the null factories, which give a pass-through cryptor and a key
 * provider with no keys.
 */
using System.IO;
using Client.Security.Portable.Classes;
using Client.Security.Portable.Helpers;
using Client.Security.Portable.Interfaces;
using Xunit;

namespace Client.Tests.Foundation
{
    public class SecurityHelpersTests
    {
        [Fact]
        public void HexTurnsBytesToLowerCaseTextAndBack()
        {
            Assert.Equal("00ff1a", Hex.BytesToHex(new byte[] { 0x00, 0xff, 0x1a }));
            Assert.Equal(new byte[] { 0x00, 0xff, 0x1a }, Hex.HexToBytes("00FF1a"));
        }

        [Fact]
        public void ByteBufferWritesAndReadsInItsByteOrder()
        {
            // The 14 bytes hold exactly the int (4), the short (2) and the long (8). The default
            // order is big-endian, so -2 ends in fe.
            var buffer = ByteBuffer.Allocate(14);
            buffer.PutInt(1);
            buffer.PutShort(0x0102);
            buffer.PutLong(-2);
            Assert.Equal(new byte[] { 0, 0, 0, 1, 1, 2, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xfe }, buffer.Array());

            var read = ByteBuffer.Wrap(buffer.Array());
            Assert.Equal(1, read.GetInt());
            // After the switch to little-endian, bytes 1, 2 read as 0x0201. The raw Get of the
            // last eight bytes does not depend on order, and the newly wrapped buffer reads
            // big-endian again.
            read.Order(ByteBuffer.ByteOrder.LittleEndian);
            Assert.Equal(0x0201, read.GetShort());
            var tail = new byte[8];
            read.Get(tail);
            Assert.Equal(-2L, ByteBuffer.Wrap(tail).GetLong());
        }

        [Fact]
        public void NullFactoriesGiveAnIdenticalCryptorAndEmptyKeys()
        {
            ICryptor cryptor = new IdenticalCryptorFactory().Create("NULL", 4096);
            var data = new MemoryStream(new byte[] { 1, 2, 3 });
            // Assert.Same: encrypting and then decrypting hands back the very stream that was
            // given.
            Assert.Same(data, cryptor.Decrypt(null, cryptor.Encrypt(null, data)));

            IKeyProvider keys = new NullKeyProviderFactory().Create("NULL");
            Assert.Null(keys.GetAttributesKey());
            Assert.Null(keys.GetFileKey("/index.html"));
            Assert.Empty(keys.MasterKey);
        }
    }
}
