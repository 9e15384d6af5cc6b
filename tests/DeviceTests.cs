using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using NUnit.Framework;
using FtpTest;

// The jobs with a device, against a BRIDEVIK-COM stand-in at 127.1.0.64 and a device without its portal at
// 127.1.0.65, found by one search through the form
//
public class DeviceTests
{
    /// <summary>
    /// Set once in OneTimeSetUp and disposed in OneTimeTearDown, so state left by one test is seen
    /// by the next.
    /// </summary>
    StandInDevice bridevik, other;
    frmFtpUpgrade form;
    string webFiles;

    /// <summary>
    /// Starts a form from a fresh settings file that holds only the chosen interface and the
    /// broadcast address 127.255.255.255. The settings are written before the form is built, since
    /// the form picks up the saved interface on start (see FormTests). Callers read the grid right
    /// after this returns, so they rely on the search click having filled it by then.
    /// </summary>
    public static frmFtpUpgrade StartSearching(string webFiles, string networkInterface)
    {
        FormDriver.DeleteIni();
        MyFunctions.iniSave("NetworkInterface", "OUT", networkInterface);
        MyFunctions.iniSave("NetworkInterface", "BROADCAST", "127.255.255.255");
        frmFtpUpgrade form = FormDriver.Start(webFiles);
        FormDriver.Get<Button>(form, "btnSearch").PerformClick();
        return form;
    }

    /// <summary>
    /// Gives the cell values, in column order, of the row whose second cell (the IP address) equals
    /// ip. It gives null when no row has that address, which ChangeIpTests uses to show that a
    /// device has moved, and it throws if two rows share the address.
    /// </summary>
    public static string[] Row(Form form, string ip)
    {
        return FormDriver.Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>()
            .Select(row => row.Cells.Cast<DataGridViewCell>().Select(cell => (string)cell.Value).ToArray())
            .SingleOrDefault(cells => cells[1] == ip);
    }

    // a click on the device's row
    public static void Select(Form form, string ip)
    {
        DataGridView grid = FormDriver.Get<DataGridView>(form, "dataGridView1");
        // Single throws unless exactly one row holds ip, so a device that the search missed fails
        // the test here.
        int row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == ip).Index;
        // The handler is invoked directly rather than through a real mouse event, with column 1,
        // that row, the point 5,5 inside the cell and one left click; FormDriver.Call rethrows
        // whatever the handler throws.
        FormDriver.Call(form, "dataGridView1_CellMouseDown", grid,
            new DataGridViewCellMouseEventArgs(1, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
    }

    [OneTimeSetUp]
    public void StartDevicesAndSearch()
    {
        bridevik = new StandInDevice("127.1.0.64", "00-02-A2-00-00-64", 40064, true);
        other = new StandInDevice("127.1.0.65", "00-02-A2-00-00-65", 40065, false);
        // Version 1.1 is what the upgrade tests compare the device's _VERSION.TXT against.
        webFiles = FormDriver.WebFiles("FtpTest", "1.1"); // kept in a folder named as the program
        // Written in the same form as the entries of the form's interface list (see FormTests).
        form = StartSearching(webFiles, "eth0  ,  127.1.0.1");
    }

    [OneTimeTearDown]
    public void StopDevices()
    {
        // The form is disposed before the device processes are killed.
        form.Dispose();
        bridevik.Dispose();
        other.Dispose();
    }

    [Test]
    public void SearchListsTheBridevikDeviceAndAnUnknownOne()
    {
        CollectionAssert.AreEqual(new[] { "00-02-A2-00-00-64", "127.1.0.64", "BRIDEVIK-COM", "1184308", "PROFINET_IO", "1", "40064", "12" },
            Row(form, "127.1.0.64"));
        CollectionAssert.AreEqual(new[] { "00-02-A2-00-00-65", "127.1.0.65", "Unknown", "Unknown", "Unknown", "Unknown", "40065", "12" },
            Row(form, "127.1.0.65"));
    }

    [Test]
    public void SelectShowsTheSerialNumbersOfABridevikDeviceOnly()
    {
        Select(form, "127.1.0.64");
        Assert.AreEqual("1184308", FormDriver.Get<Label>(form, "lblBridevikComSn").Text);
        Assert.AreEqual("3430008", FormDriver.Get<Label>(form, "lblBridevikBaseSn").Text);
        foreach (string control in new[] { "lblBridevikComSn", "lblBridevikBaseSn", "btnUpdateFiles", "btnBrowser", "btnChangeIP" })
            Assert.IsTrue(FormDriver.Get<Control>(form, control).Visible, control);
        Assert.AreEqual("127.1.0.64", FormDriver.Get<TextBox>(form, "ipAddressControl1").Text);

        // The unknown device hides the COM serial label and the three device buttons; the base
        // serial label is not checked here.
        Select(form, "127.1.0.65");
        foreach (string control in new[] { "lblBridevikComSn", "btnUpdateFiles", "btnBrowser", "btnChangeIP" })
            Assert.IsFalse(FormDriver.Get<Control>(form, control).Visible, control);
    }

    [Test]
    public void UpgradeUploadsEveryFileAndVerifiesIt()
    {
        File.WriteAllText(bridevik.PubFile("_VERSION.TXT"), "BRIDEVIK-COM v1.0\r\n");
        Select(form, "127.1.0.64");
        // Yes is the only answer, so it repeats for both boxes: the confirmation and the success
        // message.
        using (ModalAnswers answers = new ModalAnswers(DialogResult.Yes))
        {
            FormDriver.Get<Button>(form, "btnUpdateFiles").PerformClick();

            CollectionAssert.AreEqual(new[] { "Are you sure you want to continue with the WEB UTILITY modification process??",
                "The files have been copied successfully" }, answers.Texts);
        }
        // Every file that WebFiles wrote must arrive byte for byte in the device's PUB folder.
        foreach (string file in Directory.GetFiles(webFiles))
            FileAssert.AreEqual(file, bridevik.PubFile(Path.GetFileName(file)));
        // Both bars end at 2, the number of files that WebFiles writes.
        Assert.AreEqual(2, FormDriver.Get<ProgressBar>(form, "pbUpgrading").Value);
        Assert.AreEqual(2, FormDriver.Get<ProgressBar>(form, "pbVerifing").Value);
    }

    [Test]
    public void UpgradeOfAnEqualOrNewerPortalAsksOrIsDenied()
    {
        // At v1.1, equal to the files, the form asks whether to continue, and the No answer stops
        // it. At v1.2 it refuses with a message, and No serves as the answer to that box too.
        File.WriteAllText(bridevik.PubFile("_VERSION.TXT"), "BRIDEVIK-COM v1.1\r\n");
        using (ModalAnswers answers = new ModalAnswers(DialogResult.No))
        {
            Select(form, "127.1.0.64");
            FormDriver.Get<Button>(form, "btnUpdateFiles").PerformClick();
            File.WriteAllText(bridevik.PubFile("_VERSION.TXT"), "BRIDEVIK-COM v1.2\r\n");
            Select(form, "127.1.0.64");
            FormDriver.Get<Button>(form, "btnUpdateFiles").PerformClick();

            CollectionAssert.AreEqual(new[] {
                "The version of Service Portal inside BRIDEVIK-COM (v1.1) does not need upgrading. Continue anyway?",
                "The Service Portal version inside the BRIDEVIK-COM (v1.2) is higher than the version you are trying to update(v1.1)." },
                answers.Texts);
        }
        // The file still says v1.2, so neither attempt uploaded anything.
        Assert.AreEqual("BRIDEVIK-COM v1.2\r\n", File.ReadAllText(bridevik.PubFile("_VERSION.TXT")));
    }

    [Test]
    public void VerifyFailsOnAChangedFile()
    {
        // Every device copy of the portal files is overwritten with other content.
        // VerifyUpgradingFiles is then called directly, with no upload before it.
        Select(form, "127.1.0.64");
        foreach (string file in Directory.GetFiles(webFiles))
            File.WriteAllText(bridevik.PubFile(Path.GetFileName(file)), "changed");
        using (ModalAnswers answers = new ModalAnswers(DialogResult.OK))
        {
            // It returns 0 on the mismatch and shows exactly one box, which is answered OK.
            Assert.AreEqual(0, FormDriver.Call(form, "VerifyUpgradingFiles"));
            CollectionAssert.AreEqual(new[] { "Verify failed – please press \"Upgrade\" button again." }, answers.Texts);
        }
        // The verify bar turns red when verification fails.
        Assert.AreEqual(System.Drawing.Color.Red, FormDriver.Get<ProgressBar>(form, "pbVerifing").BackColor);
    }

    [Test]
    public void TestListsThePortalFolderInTheLog()
    {
        Select(form, "127.1.0.64");
        // Called directly, as btnTest is shown only in debug mode (see FormTests).
        FormDriver.Call(form, "btnTest_Click", null, EventArgs.Empty);

        string[] log = FormDriver.Get<RichTextBox>(form, "richTxtTerminal").Lines;
        // Each name must match a whole line of the log, so the listing is expected to write one
        // entry per line.
        CollectionAssert.IsSubsetOf(new[] { "HOME.SHT", "_VERSION.TXT" }, log);
    }

    [Test]
    public void ForceUpgradingShowsUpgradeForAnUnknownDevice()
    {
        // Without debug mode, the upgrade button stays hidden for the unknown device.
        Select(form, "127.1.0.65");
        Assert.IsFalse(FormDriver.Get<Button>(form, "btnUpdateFiles").Visible);
        Select(form, "127.1.0.65"); // the right click that opens the context menu, its items enabled by the selection
        // The arguments for ProcessCmdKey(ref Message, Keys). The same array serves both calls,
        // which switch debug mode on and then off (see FormTests).
        object[] key = { new Message(), Keys.Control | Keys.PageDown };
        FormDriver.Call(form, "ProcessCmdKey", key);
        try
        {
            // The force item is available only in debug mode, and clicking it shows the upgrade
            // button for the selected unknown device.
            FormDriver.Get<ToolStripMenuItem>(form, "forceUpgradingToolStripMenuItem").PerformClick();
            Assert.IsTrue(FormDriver.Get<Button>(form, "btnUpdateFiles").Visible);
        }
        finally
        {
            // Debug mode is switched off again even when an assertion fails, since the other tests
            // in this fixture share the form.
            FormDriver.Call(form, "ProcessCmdKey", key);
        }
    }

    [Test]
    public void FtpCallsListUploadDownloadMakeAndDeleteOnTheDevice()
    {
        Ftp.remoteIP = IPAddress.Parse("127.1.0.64");
        string local = Path.Combine(FormDriver.TestFolder("ftp"), "upload.txt");
        File.WriteAllText(local, "uploaded");
        // DownloadFile writes into the current directory, as the bare "a.txt" read below shows.
        // The directory is therefore pointed at an empty test folder and restored in finally.
        string current = Environment.CurrentDirectory;
        Environment.CurrentDirectory = FormDriver.TestFolder("ftp-download");
        try
        {
            Assert.IsTrue(Ftp.MakeDirectory("SYSVOLUME/NEW"));
            Assert.IsTrue(Ftp.UploadFile(local, "SYSVOLUME/NEW/a.txt"));
            List<string> names, attributes;
            Assert.IsTrue(Ftp.ListDirectory("SYSVOLUME/NEW", out names, out attributes));
            CollectionAssert.Contains(names, "a.txt");
            Assert.IsTrue(Ftp.DownloadFile("SYSVOLUME/NEW/a.txt"));
            Assert.AreEqual("uploaded", File.ReadAllText("a.txt"));
            Assert.IsTrue(Ftp.DeleteFile("SYSVOLUME/NEW/a.txt"));
            Assert.IsFalse(File.Exists(Path.Combine(bridevik.Folder, "SYSVOLUME/NEW/a.txt")));
            // Downloading a file that was deleted gives false rather than throwing.
            Assert.IsFalse(Ftp.DownloadFile("SYSVOLUME/NEW/a.txt"));
        }
        finally
        {
            Environment.CurrentDirectory = current;
        }
    }
}

// Change IP moves its own stand-in device
//
public class ChangeIpTests
{
    [Test]
    public void ChangeIpMovesTheDeviceWhereTheSearchFindsIt()
    {
        using (new StandInDevice("127.1.0.70", "00-02-A2-00-00-70", 40070, true))
        using (frmFtpUpgrade form = DeviceTests.StartSearching(FormDriver.WebFiles("changeip", "1.1"), "eth0  ,  127.1.0.1"))
        {
            DeviceTests.Select(form, "127.1.0.70");
            // The new address goes into the address box before the click; Yes answers both the
            // confirmation and the result box.
            FormDriver.Get<TextBox>(form, "ipAddressControl1").Text = "127.1.0.71";
            using (ModalAnswers answers = new ModalAnswers(DialogResult.Yes))
            {
                FormDriver.Get<Button>(form, "btnChangeIP").PerformClick();

                CollectionAssert.AreEqual(new[] { "Are you sure you want to change the IP Address of this device\nfrom   127.1.0.70   to   127.1.0.71?",
                    "New IP Address: 127.1.0.71" }, answers.Texts);
            }
            Assert.IsNull(DeviceTests.Row(form, "127.1.0.70"));
            // Apart from the IP, the row matches what a search shows for this device before the
            // move.
            CollectionAssert.AreEqual(new[] { "00-02-A2-00-00-70", "127.1.0.71", "BRIDEVIK-COM", "1184308", "PROFINET_IO", "1", "40070", "12" },
                DeviceTests.Row(form, "127.1.0.71"));
        }
    }

    [Test]
    public void ChangeIpWarnsOfTheSameAddressAndAnotherSubnet()
    {
        // Two boxes in turn: OK answers the same-address notice, and No, repeated from then on,
        // declines the subnet question.
        using (StandInDevice device = new StandInDevice("127.1.0.72", "00-02-A2-00-00-72", 40072, true))
        using (frmFtpUpgrade form = DeviceTests.StartSearching(FormDriver.WebFiles("changeip", "1.1"), "eth0  ,  127.1.0.1"))
        using (ModalAnswers answers = new ModalAnswers(DialogResult.OK, DialogResult.No))
        {
            DeviceTests.Select(form, "127.1.0.72");
            FormDriver.Get<Button>(form, "btnChangeIP").PerformClick();
            // 127.9 differs from the current 127.1 in the second octet.
            FormDriver.Get<TextBox>(form, "ipAddressControl1").Text = "127.9.0.72";
            FormDriver.Get<Button>(form, "btnChangeIP").PerformClick();

            CollectionAssert.AreEqual(new[] { "The new IP Address is the same as the current IP Address. No changes made.",
                "The first two octets of the new IP Address do not match your current subnet network.\nContinue anyway?" }, answers.Texts);
            Assert.IsFalse(device.Printed("OpCode 3"));
        }
    }
}
