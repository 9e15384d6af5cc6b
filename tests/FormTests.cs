/*
 * Checks the form's own jobs on forms started through FormDriver.Start, each with its own
 * WEB_Files folder. The settings file is deleted before every test, so no saved interface carries
 * over between tests. The expected interface lists depend on the machine's addresses. Message
 * boxes and the save dialog are answered by ModalAnswers, and one test runs the built program as a
 * separate process.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using FtpTest;

// The jobs of the form that need no device (the README's test command gives the PC eth0 127.1.0.1 and eth1 127.2.0.1)
//
public class FormTests
{
    /// <summary>
    /// Written like the entries of the interface list: name, two spaces, comma, two spaces,
    /// address.
    /// </summary>
    const string eth0 = "eth0  ,  127.1.0.1";

    [SetUp]
    public void NoSettings()
    {
        FormDriver.DeleteIni();
    }

    [Test]
    public void StartShowsThePortalVersionAndSelectsTheSavedInterface()
    {
        // Saved before the form starts, so that the form selects it on start.
        MyFunctions.iniSave("NetworkInterface", "OUT", eth0);

        using (Form form = FormDriver.Start(FormDriver.WebFiles("start", "1.2")))
        {
            ComboBox nics = FormDriver.Get<ComboBox>(form, "NetInterfaceComboBox");
            StringAssert.EndsWith("(Uploading Service Portal v1.2 )", form.Text);
            CollectionAssert.AreEquivalent(new[] { eth0, "eth1  ,  127.2.0.1" }, nics.Items.Cast<string>());
            Assert.AreEqual(eth0, nics.Text);
            Assert.IsTrue(FormDriver.Get<Button>(form, "btnSearch").Enabled);
        }
    }

    [Test]
    public void FirstStartMovesThePortalFilesBesideTheExeIntoWebFiles()
    {
        string folder = FormDriver.TestFolder("first-start/FtpTest"); // a folder named as the program
        // Only the program and the control library are copied, next to a single portal file,
        // _VERSION.TXT.
        foreach (string file in new[] { "FtpTest.exe", "IPAddressControlLib.dll" })
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, file), Path.Combine(folder, file));
        File.WriteAllText(Path.Combine(folder, "_VERSION.TXT"), "BRIDEVIK-COM v1.2\r\n");

        // Run as its own process under mono, since the move happens when the program starts in
        // that folder.
        ProcessStartInfo start = new ProcessStartInfo("mono", "FtpTest.exe") { WorkingDirectory = folder, UseShellExecute = false };
        using (Process program = Process.Start(start))
        {
            for (int i = 0; i < 300 && !File.Exists(Path.Combine(folder, "WEB_Files", "_VERSION.TXT")); i++)
                Thread.Sleep(100);
            program.Kill();
        }
        // The portal file has left the program's folder, and only the two copied files remain.
        CollectionAssert.AreEquivalent(new[] { "FtpTest.exe", "IPAddressControlLib.dll" }, Directory.GetFiles(folder).Select(Path.GetFileName));
        Assert.AreEqual("BRIDEVIK-COM v1.2\r\n", File.ReadAllText(Path.Combine(folder, "WEB_Files", "_VERSION.TXT")));
    }

    [Test]
    public void PickedInterfaceIsSavedAndKeptByRefresh()
    {
        using (Form form = FormDriver.Start(FormDriver.WebFiles("interface", "1.2")))
        {
            ComboBox nics = FormDriver.Get<ComboBox>(form, "NetInterfaceComboBox");
            Assert.AreEqual(-1, nics.SelectedIndex, "two cards and none saved: none is picked");
            Assert.IsFalse(FormDriver.Get<Button>(form, "btnSearch").Enabled);

            // Picking an entry saves it to the settings file at once and enables Search.
            nics.SelectedIndex = nics.Items.IndexOf(eth0);
            string saved;
            MyFunctions.iniRead("NetworkInterface", "OUT", out saved);
            Assert.AreEqual(eth0, saved);
            Assert.IsTrue(FormDriver.Get<Button>(form, "btnSearch").Enabled);

            // After the list is emptied, the refresh button fills it again and reselects the saved
            // entry.
            nics.Items.Clear();
            FormDriver.Get<Button>(form, "btnUpdateNet").PerformClick();
            Assert.AreEqual(2, nics.Items.Count);
            Assert.AreEqual(eth0, nics.Text);
        }
    }

    [Test]
    public void CtrlPageDownTogglesDebugMode()
    {
        using (Form form = FormDriver.Start(FormDriver.WebFiles("debug", "1.2")))
        {
            object[] key = { new Message(), Keys.Control | Keys.PageDown };
            // ProcessCmdKey returns true when the key switches debug mode on and false when it
            // switches it off, so the second call restores the normal form.
            Assert.IsTrue((bool)FormDriver.Call(form, "ProcessCmdKey", key));
            Assert.IsTrue(FormDriver.Get<RichTextBox>(form, "richTxtTerminal").Visible);
            Assert.IsTrue(FormDriver.Get<Button>(form, "btnTest").Visible);
            Assert.IsTrue(FormDriver.Get<ToolStripMenuItem>(form, "forceUpgradingToolStripMenuItem").Available);
            // panel8 shows the mode: red in debug mode, cornflower blue otherwise.
            Assert.AreEqual(System.Drawing.Color.Red, FormDriver.Get<Panel>(form, "panel8").BackColor);

            Assert.IsFalse((bool)FormDriver.Call(form, "ProcessCmdKey", key));
            Assert.IsFalse(FormDriver.Get<RichTextBox>(form, "richTxtTerminal").Visible);
            Assert.IsFalse(FormDriver.Get<Button>(form, "btnTest").Visible);
            Assert.IsFalse(FormDriver.Get<ToolStripMenuItem>(form, "forceUpgradingToolStripMenuItem").Available);
            Assert.AreEqual(System.Drawing.Color.CornflowerBlue, FormDriver.Get<Panel>(form, "panel8").BackColor);
        }
    }

    [Test]
    public void SaveLogWritesTheLogAsRtf()
    {
        // WebFiles below empties the same "log" folder again through TestFolder. That does no
        // harm, because log.rtf is written only when the log is saved.
        string file = Path.Combine(FormDriver.TestFolder("log"), "log.rtf");
        using (Form form = FormDriver.Start(FormDriver.WebFiles("log", "1.2")))
        using (ModalAnswers answers = new ModalAnswers(file, DialogResult.OK))
        {
            // Puts a known line into the log, so that the saved file can be checked for it.
            FormDriver.Call(form, "add2Log", "Searching End:", 2);
            // The save dialog gets its path from ModalAnswers, and OK answers the message that
            // confirms the save.
            FormDriver.Get<ToolStripMenuItem>(form, "saveLogToolStripMenuItem").PerformClick();

            // The saved file is RTF, not plain text.
            StringAssert.StartsWith("{\\rtf", File.ReadAllText(file));
            StringAssert.Contains("Searching End:", File.ReadAllText(file));
            CollectionAssert.AreEqual(new[] { "File \"" + file + "\" has been saved" }, answers.Texts);
        }
    }

    [Test]
    public void AboutShowsProductNameAndVersion()
    {
        using (Form form = FormDriver.Start(FormDriver.WebFiles("about", "1.2")))
        using (ModalAnswers answers = new ModalAnswers(DialogResult.OK))
        {
            FormDriver.Get<ContextMenuStrip>(form, "contextMenuStrip1").Items["aboutToolStripMenuItem"].PerformClick();

            CollectionAssert.AreEqual(new[] { "FtpTest Version: 1.0.0" }, answers.Texts);
        }
    }
}
