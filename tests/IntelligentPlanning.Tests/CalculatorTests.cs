using Xunit;

namespace IntelligentPlanning.Tests
{
    public class CalculatorTests
    {
        [Fact]
        public void DesEncryptThenDecryptGivesTheText()
        {
            string secret = BetCalculator.EncryptDes("方案 12345", "abcdefgh");
            Assert.NotEqual("方案 12345", secret);
            Assert.Equal("方案 12345", BetCalculator.DecryptDes(secret, "abcdefgh"));
            Assert.Equal("方案 12345", BetCalculator.Decrypt(BetCalculator.Encrypt("方案 12345", "abcdefgh"), "abcdefgh"));
        }
    }
}
