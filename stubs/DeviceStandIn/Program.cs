// STAND-IN for a BRIDEVIK-COM device (Hilscher netX): not the device, a plain program that plays one on an
// address of this machine, so that the utility's jobs can run. It serves
//   NetIdent on UDP 0.0.0.0:25383: identify (OpCode 1) and set IP address (OpCode 3, for its own serial number and type);
//   FTP on ADDRESS:21, user admin / password admin, rooted at FOLDER (FubarDev.FtpServer);
//   HTTP on ADDRESS:80: /regview?startAddr=N&regCount=M from its registers, else the files of FOLDER/SYSVOLUME/PORT_1/SX/PUB.
// Usage: DeviceStandIn ADDRESS FOLDER MAC SERIAL DEVICETYPE PROTOCOLCLASS COMSN BASESN
using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text;
using FubarDev.FtpServer;
using FubarDev.FtpServer.AccountManagement;
using FubarDev.FtpServer.FileSystem.DotNet;
using Microsoft.Extensions.DependencyInjection;

IPAddress address = IPAddress.Parse(args[0]);
string folder = Path.GetFullPath(args[1]);
byte[] mac = args[2].Split('-', ':').Select(b => Convert.ToByte(b, 16)).ToArray();
uint serialNumber = uint.Parse(args[3]);
uint deviceType = uint.Parse(args[4]);
uint comSn = uint.Parse(args[6]);
uint baseSn = uint.Parse(args[7]);
var registers = new Dictionary<int, int>
{
    [59] = byte.Parse(args[5]),
    [2052] = (int)(comSn & 0xFFFF), [2053] = (int)(comSn >> 16),
    [2054] = (int)(baseSn & 0xFFFF), [2055] = (int)(baseSn >> 16),
};

ServiceProvider ftp = null;
HttpListener http = null;
await StartServers();

var udp = new UdpClient();
udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
udp.Client.Bind(new IPEndPoint(IPAddress.Any, 25383));
Console.WriteLine($"device {address} ({args[2]}, serial {serialNumber}, type {deviceType}): NetIdent on UDP 25383");
while (true)
{
    UdpReceiveResult request = await udp.ReceiveAsync();
    byte[] packet = request.Buffer;
    if (packet.Length != 118 || Encoding.ASCII.GetString(packet, 0, 4) != "HINI")
        continue;
    uint opCode = BigEndian(packet, 8);
    if (opCode == 3 && BigEndian(packet, 42) == serialNumber && BigEndian(packet, 46) == deviceType)
    {
        await StopServers();
        address = new IPAddress(packet.AsSpan(32, 4));
        await StartServers();
    }
    else if (opCode != 1)
        continue;
    Console.WriteLine($"NetIdent OpCode {opCode} from {request.RemoteEndPoint}: answered as {address}");
    await Task.Delay(Random.Shared.Next(20)); // as a device's, the answer takes a varying time
    await udp.SendAsync(Reply(packet), request.RemoteEndPoint);
}

// the request with this device's identification: OpCode + 1, IpAddress (network order), MAC, serial number, type, name
byte[] Reply(byte[] packet)
{
    byte[] reply = (byte[])packet.Clone();
    PutBigEndian(reply, 8, BigEndian(packet, 8) + 1);
    PutBigEndian(reply, 16, 0x1F);
    address.GetAddressBytes().CopyTo(reply, 32);
    mac.CopyTo(reply, 36);
    PutBigEndian(reply, 42, serialNumber);
    PutBigEndian(reply, 46, deviceType);
    Array.Clear(reply, 50, 64);
    Encoding.ASCII.GetBytes("netX").CopyTo(reply, 50);
    return reply;
}

uint BigEndian(byte[] data, int at) => (uint)(data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]);

void PutBigEndian(byte[] data, int at, uint value)
{
    for (int i = 0; i < 4; i++)
        data[at + i] = (byte)(value >> (24 - 8 * i));
}

async Task StartServers()
{
    var services = new ServiceCollection();
    services.Configure<DotNetFileSystemOptions>(options => options.RootPath = folder);
    services.Configure<FtpServerOptions>(options => { options.ServerAddress = address.ToString(); options.Port = 21; });
    services.AddFtpServer(builder => builder.UseDotNetFileSystem());
    services.AddSingleton<IMembershipProvider, AdminMembership>();
    ftp = services.BuildServiceProvider();
    await ftp.GetRequiredService<IFtpServerHost>().StartAsync(CancellationToken.None);

    http = new HttpListener();
    http.Prefixes.Add($"http://{address}:80/");
    http.Start();
    _ = Serve(http);
    Console.WriteLine($"device {address}: FTP on port 21 (admin/admin) at {folder}, HTTP on port 80");
}

async Task StopServers()
{
    http.Close();
    await ftp.GetRequiredService<IFtpServerHost>().StopAsync(CancellationToken.None);
    ftp.Dispose();
}

async Task Serve(HttpListener listener)
{
    while (listener.IsListening)
    {
        HttpListenerContext context;
        try
        {
            context = await listener.GetContextAsync();
        }
        catch (Exception)
        {
            return;
        }
        HttpListenerRequest request = context.Request;
        Console.WriteLine($"HTTP {request.HttpMethod} {request.RawUrl}");
        byte[] body;
        if (request.Url.AbsolutePath == "/regview")
        {
            int start = int.Parse(request.QueryString["startAddr"]);
            int count = int.Parse(request.QueryString["regCount"]);
            var values = Enumerable.Range(start, count).Select(r => registers.GetValueOrDefault(r));
            body = Encoding.ASCII.GetBytes($"{{\"startAddr\":{start},\"regCount\":{count},\"values\":[{string.Join(",", values)}]}}");
        }
        else
        {
            string name = request.Url.AbsolutePath == "/" ? "HOME.SHT" : request.Url.AbsolutePath.TrimStart('/');
            string file = Path.Combine(folder, "SYSVOLUME", "PORT_1", "SX", "PUB", name);
            body = File.Exists(file) ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("404 Not Found");
            context.Response.StatusCode = File.Exists(file) ? 200 : 404;
        }
        context.Response.OutputStream.Write(body);
        context.Response.Close();
    }
}

// the device's one FTP account
class AdminMembership : IMembershipProvider
{
    public Task<MemberValidationResult> ValidateUserAsync(string username, string password)
    {
        if (username != "admin" || password != "admin")
            return Task.FromResult(new MemberValidationResult(MemberValidationStatus.InvalidLogin));
        var identity = new ClaimsIdentity(new[] { new Claim(ClaimsIdentity.DefaultNameClaimType, username) }, "admin");
        return Task.FromResult(new MemberValidationResult(MemberValidationStatus.AuthenticatedUser, new ClaimsPrincipal(identity)));
    }
}
