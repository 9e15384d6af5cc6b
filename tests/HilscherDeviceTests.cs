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

        device.ProtocolClassNumber = 0x0A;
        Assert.AreEqual("EtherNet/IP", device.ProtocolClassString);
        device.ProtocolClassNumber = 0x2B;
        Assert.AreEqual("OPC_UA", device.ProtocolClassString);
        device.ProtocolClassNumber = 0x2C;
        Assert.AreEqual("Unknown", device.ProtocolClassString);
        device.ProtocolClassNumber = 0;
        Assert.AreEqual("Unknown", device.ProtocolClassString);
    }

    [Test]
    public void DataMemoryGivesSerialNumbersLowWordFirst()
    {
        HilscherDevice device = new HilscherDevice();
        device.updateDataMemory("{\"startAddr\":2052,\"regCount\":4,\"values\":[4660,18,22136,52]}");

        Assert.AreEqual(0x00121234u, device.BridevikComSn);
        Assert.AreEqual(0x00345678u, device.BridevikBaseSn);
        Assert.AreEqual("1184308", device.BRIDEVIK_COM_Sn);
    }
}
