/*
 * Checks HilscherDevice.ProtocolClassString: every number from 1 to 0x2B gives a name without
 * spaces, 0x2B gives OPC_UA, and both 0x2C (past the table) and 0 give Unknown.
 */
using NUnit.Framework;

public class HilscherDeviceTests
{
    [Test]
    public void ProtocolClassIsOneWordAndUnknownOutsideTheTable()
    {
        HilscherDevice device = new HilscherDevice();
        device.clearAll();
        for (device.ProtocolClassNumber = 1; device.ProtocolClassNumber <= 0x2B; device.ProtocolClassNumber++)
            StringAssert.DoesNotContain(" ", device.ProtocolClassString);

        device.ProtocolClassNumber = 0x2B;
        Assert.AreEqual("OPC_UA", device.ProtocolClassString);
        device.ProtocolClassNumber = 0x2C;
        Assert.AreEqual("Unknown", device.ProtocolClassString);
        device.ProtocolClassNumber = 0;
        Assert.AreEqual("Unknown", device.ProtocolClassString);
    }
}
