/*
 * Holds the details of one selected device and derives display text from them. The protocol class
 * number is turned into a one-word name from a fixed table. updateDataMemory builds two 32-bit
 * serial numbers from a register-read reply. clearAll resets every field and gives BoardInfo a
 * fresh instance.
 */
using System;


// The device selected in the grid
//
public class HilscherDevice
{
    // Hilscher's protocol classes by number, one word each (a grid row is split on ' ')
    private static readonly string[] protocolClasses = new string[] {
        "Unknown", "3964R", "AS-Interface", "ASCII", "CANopen", "CC-Link", "CompoNet", "ControlNet", "DeviceNet",
        "EtherCAT", "EtherNet/IP", "Foundation_Fieldbus", "FL-Net", "InterBus", "IO-Link", "LON", "Modbus_Plus",
        "Modbus_RTU", "Open_Modbus/TCP", "PROFIBUS_DP", "PROFIBUS_MPI", "PROFINET_IO", "RK512", "SERCOS_II",
        "SERCOS_III", "TCP/IP_UDP/IP", "POWERLINK", "HART", "Combi", "Programmable_Gateway", "Programmable_Serial",
        "CODESYS", "ProConOS", "IBH_S7", "ISaGRAF", "QViS", "Ethernet", "RFC1006", "DF1", "VARAN", "3S_PLC_Handler",
        "atvise", "MQTT", "OPC_UA" };

    public FtpUdp.FtpBoardInfo BoardInfo;
    public String DeviceName;
    public String WEB_Version_STR;
    public int ProtocolClassNumber;
    public uint BridevikComSn;
    public uint BridevikBaseSn;

    public String ProtocolClassString
    {
        get
        {
            // Any number outside the table, negative or too large, falls back to entry 0, so the
            // getter never throws.
            if (ProtocolClassNumber < 0 || ProtocolClassNumber >= protocolClasses.Length)
                return protocolClasses[0];
            return protocolClasses[ProtocolClassNumber];
        }
    }

    public String BRIDEVIK_COM_Sn
    {
        get { return BridevikComSn.ToString(); }
    }

    public void clearAll()
    {
        BoardInfo = new FtpUdp.FtpBoardInfo();
        DeviceName = "";
        WEB_Version_STR = "";
        ProtocolClassNumber = 0;
        BridevikComSn = 0;
        BridevikBaseSn = 0;
    }

    // reply of regview for registers 2052..2055: {...,"values":[v1,v2,v3,v4]}, the low word first
    //
    public void updateDataMemory(String reply)
    {
        // Takes the text between the first '[' and the next ']' and splits it on commas; a reply
        // without '[' throws IndexOutOfRangeException.
        string[] values = reply.Split('[')[1].Split(']')[0].Split(',');
        // Convert.ToUInt16 throws on an entry that is not a number or is above 65535, so each
        // value must fit one 16-bit register.
        uint[] words = Array.ConvertAll(values, v => (uint)Convert.ToUInt16(v.Trim()));
        // Low word first: words 0x1234 and 0x0001 give 0x00011234 (70196); fewer than four values
        // throws IndexOutOfRangeException.
        BridevikComSn = words[0] | (words[1] << 16);
        BridevikBaseSn = words[2] | (words[3] << 16);
    }
}
