/*
 * Pins SelriniaCrypt and SelriniaHash to fixed outputs, so any change to key derivation, cipher
 * mode, padding or text encoding shows up as a changed digest or ciphertext. Also checks how bad
 * input, null entries and file input are handled.
 */
using System.Collections.Generic;
using System.IO;
using Ixvilix.Construction.Systems.Utility;
using Ixvilix.Construction.Tests.Shared;
using Xunit;

namespace Ixvilix.Construction.Tests.Utility
{
    public class CryptTests
    {
        // AES-256-CBC and 3DES-CBC with PKCS7; key and IV are the key zero-padded, or XOR-folded where it is longer.
        [Theory] // U3
        [InlineData(SelriniaCrypt.CryptType.AES, "secret", "ライセンス", "b55acfa05f464d78733ebf5bc6bb0818")]
        [InlineData(SelriniaCrypt.CryptType.AES, "0123456789abcdefghijklmnopqrstuvwxyzABCD", "abc", "bc9057ee8c996351af061ef270ab9aee")]
        [InlineData(SelriniaCrypt.CryptType.TriDES, "0123456789abcdefghijklmn", "ライセンス", "22423f30c023cab89d05d1107ad06b4f")]
        public void Crypt_KnownValues(SelriniaCrypt.CryptType type, string key, string value, string expected)
        {
            // Encrypt returns lower-case hex; Decrypt accepts the same hex in upper case.
            Assert.Equal(expected, SelriniaCrypt.Encrypt(type, key, value));
            Assert.Equal(value, SelriniaCrypt.Decrypt(type, key, expected.ToUpper()));
        }

        [Fact]
        public void Crypt_UndecryptableTextGivesNull()
        {
            // A key differing only in one letter's case gives null instead of an exception.
            Assert.Null(SelriniaCrypt.Decrypt(SelriniaCrypt.CryptType.AES, "Secret", "b55acfa05f464d78733ebf5bc6bb0818")); // wrong key
            // Sixteen hex digits are 8 bytes, less than one 16-byte AES block.
            Assert.Null(SelriniaCrypt.Decrypt(SelriniaCrypt.CryptType.AES, "secret", "b51f4544bf3c5345"));                 // cut short
            Assert.Null(SelriniaCrypt.Encrypt(SelriniaCrypt.CryptType.AES, "secret", null));
        }

        [Fact] // U4
        public void Hash_HashesStringsListsAndFiles()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", SelriniaHash.GetHash(SelriniaHash.HashType.MD5, "", "abc"));
            // Each list entry is hashed in place and in order; a null entry stays null.
            Assert.Equal(new List<string> { "ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", null },
                SelriniaHash.GetHashList(SelriniaHash.HashType.SHA1_256, "", new List<string> { "abc", null }));
            using (var temp = new TempFolder())
            {
                File.WriteAllText(temp["a.txt"], "abc");
                // The file holds "abc" written as UTF-8, so its digest must match the string
                // digest above.
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", SelriniaHash.GetFileHashOnMD5(temp["a.txt"]));
            }
        }

        private const string Fox = "The quick brown fox jumps over the lazy dog";

        // SHA1_512 is plain SHA-512 (the key is ignored); the MAC types are HMACs keyed with "key".
        [Theory]
        [InlineData(SelriniaHash.HashType.SHA1_512, "abc", "ddaf35a193617abacc417349ae20413112e6fa4e89a97ea20a9eeee64b55d39a2192992a274fc1a836ba3c23a3feebbd454d4423643ce80e2a9ac94fa54ca49f")]
        [InlineData(SelriniaHash.HashType.MACMD5, Fox, "80070713463e7749b90c2dc24911e275")]
        [InlineData(SelriniaHash.HashType.MACSHA1_256, Fox, "f7bc83f430538424b13298e6aa6fb143ef4d59a14946175997479dbc2d1a3cd8")]
        [InlineData(SelriniaHash.HashType.MACSHA1_512, Fox, "b42af09057bac1e2d41708e48a902e09b5ff7f12ab428a4fe86653c73dd248fb82f948a549f7b791a5b41915ee4d1ec3935357e4e2317250d0372afa2ebeeb3a")]
        public void Hash_KnownValues(SelriniaHash.HashType type, string value, string expected)
        {
            // Every case here uses the key "key".
            Assert.Equal(expected, SelriniaHash.GetHash(type, "key", value));
        }
    }
}
