/*
 * Checks that GARMENIXFunctions turns text into hex and back, and that input which is not hex
 * comes back as an error result instead of an exception.
 */
using TalriLix;
using Xunit;

namespace TalriLix.Tests
{
    public class EncryptionTests
    {
        [Fact]
        public void EncryptThenDecryptGivesTheTextBack()
        {
            GARMENIXFunctions f = new GARMENIXFunctions();
            GARMENIXEncryption encrypted = f.GARMENIX_Encrypt("aa");
            Assert.False(encrypted.error);
            // Each character becomes four hex digits of its code, so each 'a' (0x61) gives 0061.
            Assert.Equal("00610061", encrypted.value);
            Assert.Equal("aa", f.GARMENIX_Decrypt(encrypted.value).value);
            // A non-ASCII character must survive the round trip too.
            Assert.Equal("Pay 4 €", f.GARMENIX_Decrypt(f.GARMENIX_Encrypt("Pay 4 €").value).value);
        }

        [Fact]
        public void DecryptingTextThatIsNotHexGivesAnError()
        {
            GARMENIXEncryption decrypted = new GARMENIXFunctions().GARMENIX_Decrypt("zz61");
            Assert.True(decrypted.error);
            Assert.NotEmpty(decrypted.message);
            // On failure the value is an empty string, not null.
            Assert.Equal("", decrypted.value);
        }
    }
}
