using System;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// Broadcast discovery and address setting with the fixed 118-byte packet laid out by the NID_
/// offsets. Results pass through static fields, so only one request may be outstanding at a time.
/// </summary>
public class FtpUdp
{
    public struct FtpBoardInfo
    {
        public uint SerialNumber;
        public uint DeviceType;
        public uint IPAddress;
        public String HilscherIPAddressStr;
        public String NetInterfaceAddressStr;
        public String sMACAddress;
        public String sIPAddr;
    }
    public struct NetIdentPacket
    {
        public char[] MagicCookie; // "HINI"
        public uint Version; /* Device Discovery protocol version. this value has to be 1000 */
        public uint OpCode;
        public uint Xid;
        public uint Flags;
        public uint ErrorCode;
        public uint MasterIpAddress;
        public uint MasterPortNumber;
        public uint IpAddress;
        public byte[] EthernetAddress; // 6 bytes
        public uint SerialNumber;
        public uint DeviceType;
        public char[] DeviceName; // 64 bytes
        public uint AddrSwitch;
    }
    private const uint boardIPAddress = 0x0A000040; // 10.0.0.64
    public const uint InvalidSerialNumber = 0xFFFFFF;
    private const int NID_MAGICCOOKIE_ADDR = 0;			// 4 Byte - 4 byte['H','I','N','I']
    private const int NID_VERSION_ADDR = 4;				// 4 Byte - unsigned integer
    private const int NID_OPCODE_ADDR = 8;				// 4 Byte - unsigned integer
    private const int NID_TRANSID = 12;			// 4 byte - unsigned integer
    private const int NID_FLAGS_ADDR = 16;				// 4 byte - unsigned integer
    private const int NID_ERRORCODE_ADDR = 20;			// 4 byte - unsigned integer
    private const int NID_MASTERIPADDRESS_ADDR = 24;	// 4 byte - unsigned integer high endian
    private const int NID_MASTERPORTNUMBER_ADDR = 28;	// 4 byte - unsigned integer == UDP source port
    private const int NID_IPADDRESS_ADDR = 32;			// 4 byte - unsigned inegter high endian
    private const int NID_ETHERNETADDRESS_ADDR = 36;	// 6 bytes - 48 bit HW-Addr
    /// <summary>
    /// 36 + 6 = 42. The 6-byte hardware address leaves every later field off 4-byte alignment.
    /// </summary>
    private const int NID_SERIALNUMBER_ADDR = 42;		// 4 byte - unsigned integer
    private const int NID_DEVICETYPE_ADDR = 46;			// 4 Byte - unsigned integer
    private const int NID_DEVICENAME_ADDR = 50;			// 64 Byte ASCII-Name
    /// <summary>
    /// The name ends at 50 + 64 = 114, where this 4-byte field starts.
    /// </summary>
    private const int NID_ADDRSWITCH_ADDR = 114;		// 4 Byte - unsigned integer

    private const uint NID_FLAG_ERROR_CODE = 0x00000080;
    private const uint NID_FLAG_MASTER_IP_ADDRESS = 0x00000040;
    private const uint NID_FLAG_MASTER_PORT_NUMBER = 0x00000020;
    private const uint NID_FLAG_IP_ADDRESS = 0x00000010;
    private const uint NID_FLAG_ETHERNET_ADDRESS = 0x00000008;
    private const uint NID_FLAG_SERIAL_NUMBER = 0x00000004;
    private const uint NID_FLAG_DEVICE_TYPE = 0x00000002;
    private const uint NID_FLAG_DEVICE_NAME = 0x00000001;
    private const uint NID_FLAG_ADDRESS_SWITCH = 0x00008000;
    private const uint NID_FLAG_ADDRESS_SWITCH_HEX_FORMAT = 0x00004000;
    private const uint NID_FLAG_SUBNET_MASK = 0x00020000;
    /// <summary>
    /// 114 + 4 = 118, the end of the last field.
    /// </summary>
    private const uint Pkt_SIZE = 118;

    private static String sMACAddress = "";
    private static String sIPAddr = "";
    public static bool messageReceived = false;
    /// <summary>
    /// Set by sendIdentifyRequest and reused by setIPAddressRequest, which therefore sends the xid
    /// of the last identify.
    /// </summary>
    private static uint transXid = 0x1234;
    private static byte[] receiveBytes;
    public static String sBroadcastAddress = "255.255.255.255";

    public static FtpBoardInfo sendIdentifyRequest(String localIP, uint transid)
	{
        //IP Address sent to board must not be boardIPAddress otherwise ftp commands don't work
        uint nicIP = ConvertByteArrayToUInt(IPAddress.Parse(localIP).GetAddressBytes());

        transXid = transid;
        NetIdentPacket pkt = new NetIdentPacket();
        pkt.MagicCookie = new char[] { 'H', 'I', 'N', 'I' };
        pkt.Version = 1000;
        pkt.OpCode = 1;
        pkt.Xid = transXid;
        pkt.Flags = NID_FLAG_MASTER_IP_ADDRESS | NID_FLAG_MASTER_PORT_NUMBER;
        pkt.MasterIpAddress = nicIP;
        pkt.MasterPortNumber = 25384;
        pkt.EthernetAddress = new byte[6];
        pkt.DeviceName = new char[64];

        return SendReceivePacket(localIP, ref pkt);
	}


	public static FtpBoardInfo setIPAddressRequest(String localIP, uint boardSN, uint deviceType, String masterIP)
    {
        //IP Address sent to board must not be boardIPAddress otherwise ftp commands don't work
        uint nicIP = ConvertByteArrayToUInt(IPAddress.Parse(localIP).GetAddressBytes());
        string[] ipSplit = masterIP.Split('.');

        uint svrIP = Convert.ToUInt32(ipSplit[0])* 16777216;
        svrIP += Convert.ToUInt32(ipSplit[1]) * 65536;
        svrIP += Convert.ToUInt32(ipSplit[2]) * 256;
        svrIP += Convert.ToUInt32(ipSplit[3]);

        NetIdentPacket pkt = new NetIdentPacket();
        pkt.MagicCookie = new char[] { 'H', 'I', 'N', 'I' };
        pkt.Version = 1000;
        pkt.OpCode = 3;
        pkt.Xid = transXid;
        pkt.Flags = NID_FLAG_MASTER_IP_ADDRESS | NID_FLAG_MASTER_PORT_NUMBER | NID_FLAG_IP_ADDRESS | NID_FLAG_SERIAL_NUMBER | NID_FLAG_DEVICE_TYPE;
        pkt.MasterIpAddress = nicIP;
        pkt.MasterPortNumber = 25384;
        pkt.IpAddress = svrIP;
        pkt.EthernetAddress = new byte[6];
        pkt.SerialNumber = boardSN;
        pkt.DeviceType = deviceType;
        pkt.DeviceName = new char[64];

        return SendReceivePacket(localIP, ref pkt);
    }

    private static FtpBoardInfo SendReceivePacket(String localIP, ref NetIdentPacket pkt)
	{
		//
		// Create UPD socket to send/receive messages from LAN.
		FtpBoardInfo bInfo = new FtpBoardInfo();
		// An unparseable localIP throws here, before the try, to the caller. Port 25384 matches
		// MasterPortNumber in the request, so the reply is addressed to this socket.
		IPEndPoint ip = new IPEndPoint(IPAddress.Parse(localIP), 25384);
		UdpClient udp = null;
		try
		{
			udp = new UdpClient(ip);
			udp.EnableBroadcast = true;

			// send message to LAN
			Byte[] bytes = NetIdentPacketToBytesArray(pkt);
			udp.Send(bytes, bytes.Length, sBroadcastAddress, 25383);

			// wait for reply - using and asynchronous receive callback 

			// used for receiving udp messages from master device
			UdpState u = new UdpState();
			IPEndPoint e = new IPEndPoint(IPAddress.Any, 25383);
			u.endPoint = e;
			u.client = udp;
			messageReceived = false;
			bInfo.SerialNumber = 0;
			// Up to 39 polls of 200 ms, about 7.8 s, before giving up.
			udp.BeginReceive(new AsyncCallback(ReceiveCallback), u);

			// wait enough time to receive reply
			for (int k = 1; k < 40; ++k)
			{
				if (messageReceived)
					break;
				Thread.Sleep(200);
			}
			// With no reply the result keeps SerialNumber 0. InvalidSerialNumber is kept for
			// socket errors.
			if (messageReceived)
			{
				Byte[] ipBytes = new Byte[4];
				Array.Copy(receiveBytes, NID_IPADDRESS_ADDR, ipBytes, 0, 4);
				// Raw wire bytes go through BitConverter, which on a little-endian host yields the
				// value IPAddress(long) expects. The string then shows the octets in wire order.
				uint hilscherIP = System.BitConverter.ToUInt32(ipBytes, 0);
				bInfo.IPAddress = hilscherIP;
				IPAddress hIP = new IPAddress(hilscherIP);
				bInfo.HilscherIPAddressStr = hIP.ToString();
				// ipBytes is refilled before each conversion because ConvertByteArrayToUInt
				// reverses it in place.
				Array.Copy(receiveBytes, NID_SERIALNUMBER_ADDR, ipBytes, 0, 4);
                bInfo.SerialNumber = ConvertByteArrayToUInt(ipBytes);
				Array.Copy(receiveBytes, NID_DEVICETYPE_ADDR, ipBytes, 0, 4);
				bInfo.DeviceType = ConvertByteArrayToUInt(ipBytes);

				// Copies of the strings that ReceiveCallback built from the same reply.
				bInfo.sMACAddress = sMACAddress;
				bInfo.sIPAddr = sIPAddr;
			}
			else udp.Close();
		}
		catch(Exception)
		{
			if (udp != null)
				udp.Close();
			// Any failure after binding, including a port already in use, is reported this way.
			bInfo.SerialNumber = InvalidSerialNumber;
		}
		// if socket error take it as an emtpy serial number - no board connected
		return bInfo;
	}

	/*
	 * Converts the NetIdentPacket into a bye[] array
	 **/
	public static Byte[] NetIdentPacketToBytesArray(NetIdentPacket pkt)
	{
		Byte[] bytes = new Byte[Pkt_SIZE];
		// The arrays must supply at least 4, 6 and 64 bytes respectively. The request builders
		// allocate exactly those sizes, and ASCII gives one byte per char.
		Array.Copy(Encoding.ASCII.GetBytes(pkt.MagicCookie), 0, bytes, NID_MAGICCOOKIE_ADDR, 4);
		Array.Copy(ConvertUIntToByteArray(pkt.Version), 0,bytes, NID_VERSION_ADDR, 4);
		Array.Copy(ConvertUIntToByteArray(pkt.OpCode), 0, bytes, NID_OPCODE_ADDR, 4);
		Array.Copy(ConvertUIntToByteArray(pkt.Xid), 0, bytes, NID_TRANSID, 4);
		Array.Copy(ConvertUIntToByteArray(pkt.Flags), 0, bytes, NID_FLAGS_ADDR, 4);
		Array.Copy(ConvertUIntToByteArray(pkt.ErrorCode), 0, bytes, NID_ERRORCODE_ADDR, 4);
		Array.Copy(ConvertUIntToByteArray(pkt.MasterIpAddress), 0, bytes, NID_MASTERIPADDRESS_ADDR, 4);
		Array.Copy(ConvertUIntToByteArray(pkt.MasterPortNumber), 0, bytes, NID_MASTERPORTNUMBER_ADDR, 4);
		Array.Copy(ConvertUIntToByteArray(pkt.IpAddress), 0, bytes, NID_IPADDRESS_ADDR, 4);
		Array.Copy(pkt.EthernetAddress, 0, bytes, NID_ETHERNETADDRESS_ADDR, 6);
		Array.Copy(ConvertUIntToByteArray(pkt.SerialNumber), 0, bytes, NID_SERIALNUMBER_ADDR, 4);
		Array.Copy(ConvertUIntToByteArray(pkt.DeviceType), 0, bytes, NID_DEVICETYPE_ADDR, 4);
		Array.Copy(Encoding.ASCII.GetBytes(pkt.DeviceName), 0, bytes, NID_DEVICENAME_ADDR, 64);
		Array.Copy(ConvertUIntToByteArray(pkt.AddrSwitch), 0, bytes, NID_ADDRSWITCH_ADDR, 4);

		return bytes;
	}

	public static void ReceiveCallback(IAsyncResult ar)
	{
		UdpClient udp = ((UdpState)(ar.AsyncState)).client;
		IPEndPoint ipend = ((UdpState)(ar.AsyncState)).endPoint;
		try
		{
			byte[] data = udp.EndReceive(ar, ref ipend);
			// 50 = NID_DEVICETYPE_ADDR + 4, the end of the last field read from the reply.
			if (data == null || data.Length < NID_DEVICENAME_ADDR)
			{
				// reply too short to hold the identification fields - keep waiting
				udp.BeginReceive(new AsyncCallback(ReceiveCallback), ar.AsyncState);
				return;
			}
			receiveBytes = data;
			// Formats bytes 36..41 as dash-separated hex pairs, for example 00-1A-2B-3C-4D-5E.
			sMACAddress = "";
			sIPAddr = "";
			// save MAC address so that the difference in reconnected boards can be determined
			for (int i = NID_ETHERNETADDRESS_ADDR; i < NID_SERIALNUMBER_ADDR; i++)
				sMACAddress += receiveBytes[i].ToString("X2") + "-";
			sMACAddress = sMACAddress.TrimEnd('-');
			// Bytes 32..35 are turned into dotted decimal in wire order.
			for (int i = NID_IPADDRESS_ADDR; i < NID_ETHERNETADDRESS_ADDR; i++)
				sIPAddr += receiveBytes[i].ToString() + ".";
			sIPAddr = sIPAddr.TrimEnd('.');
			udp.Close();
			// Set last, because the polling thread reads receiveBytes and the strings as soon as
			// this becomes true.
			messageReceived = true;
		}
		catch (ObjectDisposedException) 
		{
		}

	}
	// converts a uint to a big endian byte array
	public static Byte[] ConvertUIntToByteArray(uint v)
	{
        // reverse is needed becasuse of big endian byte ordering in the IP structures (need to make larger values bigger - the LSB in big endian is the MSB is sent in network order payloads)
        byte[] b = BitConverter.GetBytes(v);
        // On a little-endian host this gives network order: 1000 becomes 00 00 03 E8.
        Array.Reverse(b);
        return b;
    }

    // converts a big endian byte array to a uint; the array is reversed in place
    public static uint ConvertByteArrayToUInt(byte[] b)
    {
        // The caller's array is changed, and only its first 4 bytes count. {0x0A,0,0,0x40} gives
        // 0x0A000040.
        Array.Reverse(b);
        return BitConverter.ToUInt32(b, 0);
    }

    public struct UdpState
	{
        public UdpClient client;
        public IPEndPoint endPoint;
	}

}
