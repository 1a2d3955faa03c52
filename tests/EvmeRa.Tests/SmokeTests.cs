using EvmeRa.Model.Data;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void ResourcesAreEmbedded()
    {
        Assert.Equal("Altar of Kings", EvmeRa.Properties.Resources.s_ALTAR_OF_KINGS);
        Assert.Equal(new byte[] { 0x26, 0x39, 0xf4, 0xcb }, new System.Data.HashFunction.CRCStandards.CRC32().ComputeHash(System.Text.Encoding.ASCII.GetBytes("123456789")));
    }
}
