/*
 * Checks the native helpers: the machine's IPv4 addresses, and an identify request that no device
 * answers.
 */
using NUnit.Framework;

public class NativeInterfacesTests
{
    [Test]
    public void NetworkInterfacesAreTheMachinesIPv4Addresses()
    {
        CollectionAssert.AreEquivalent(new[] { "127.0.0.1", "127.1.0.1", "127.2.0.1" }, NetworkInfo.NetworkInterfacesGet());
    }

    [Test]
    public void IdentifyRequestWithoutAnswerFindsNoDevice()
    {
        FtpUdp.sBroadcastAddress = "127.255.255.255";
        // With no answer, the address stays null and the serial stays 0.
        FtpUdp.FtpBoardInfo info = FtpUdp.sendIdentifyRequest("127.1.0.1", 1);

        Assert.IsNull(info.HilscherIPAddressStr);
        Assert.AreEqual(0u, info.SerialNumber);
    }
}
