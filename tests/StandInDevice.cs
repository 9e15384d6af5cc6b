/*
 * Starts the built stubs/DeviceStandIn program with dotnet for one device address, and fails the
 * test unless the program prints its NetIdent line within about 30 seconds. Every device gets
 * device type 12, protocol class 21, COM serial 1184308 and base serial 3430008. Its folder is
 * emptied by TestFolder and, for a BRIDEVIK-COM device, filled from stubs/device. Output is filled
 * on another thread, so every read and write locks it, and Dispose kills the process and waits for
 * it to exit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using NUnit.Framework;

// One stand-in device of stubs/DeviceStandIn, run while the test needs it; Output holds what it printed
//
public class StandInDevice : IDisposable
{
    /// <summary>
    /// Four levels up from the test output folder, where the stubs folder is expected.
    /// </summary>
    public static readonly string Top = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../.."));
    public readonly string Folder;
    public readonly List<string> Output = new List<string>();
    readonly Process process;

    // a device whose file system is a copy of stubs/device (BRIDEVIK-COM), or an empty one
    public StandInDevice(string address, string mac, uint serialNumber, bool bridevik)
    {
        Folder = FormDriver.TestFolder("device-" + address);
        if (bridevik)
            foreach (string file in Directory.GetFiles(Path.Combine(Top, "stubs/device"), "*", SearchOption.AllDirectories))
            {
                // Keeps the path relative to stubs/device, so that subfolders such as
                // SYSVOLUME/PORT_1/SX/PUB are recreated.
                string copy = Path.Combine(Folder, file.Substring(Path.Combine(Top, "stubs/device/").Length));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
        ProcessStartInfo start = new ProcessStartInfo("dotnet", string.Join(" ", Path.Combine(Top, "stubs/DeviceStandIn/bin/Debug/net10.0/DeviceStandIn.dll"),
            address, Folder, mac, serialNumber, 12, 21, 1184308, 3430008));
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        process = Process.Start(start);
        // Data is null when the stream ends, hence the null check in Printed.
        process.OutputDataReceived += (sender, line) => { lock (Output) Output.Add(line.Data); };
        process.BeginOutputReadLine();
        for (int i = 0; i < 300 && !Printed("NetIdent on UDP"); i++)
            Thread.Sleep(100);
        Assert.IsTrue(Printed("NetIdent on UDP"), "the stand-in device " + address + " did not start");
    }

    public bool Printed(string text)
    {
        lock (Output)
            return Output.Any(line => line != null && line.Contains(text));
    }

    public string PubFile(string name)
    {
        return Path.Combine(Folder, "SYSVOLUME/PORT_1/SX/PUB", name);
    }

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
    }
}
