/*
 * Checks MyFunctions' version parsing and its settings-file helpers. The version test switches the
 * thread to German, where the decimal separator is a comma, and restores the culture in finally.
 * The ini tests delete FtpTest.ini first, so they start with no file.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using NUnit.Framework;

public class MyFunctionsTests
{
    [Test]
    public void WebVersionIsTheFirstDecimalNumberInAnyCulture()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // Under de-DE, "1.3" must still read as 1.3, and only the first number counts, not the
            // 7 on the next line.
            Assert.AreEqual(1.3f, MyFunctions.getWebVer("BRIDEVIK-COM v1.3\r\nbuild 7"));
            // Empty text gives 0.
            Assert.AreEqual(0f, MyFunctions.getWebVer(""));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Test]
    public void FileVersionOfAMissingFileIsZero()
    {
        // TestFolder leaves the folder empty, so the file is missing and the version is 0.
        Assert.AreEqual(0f, MyFunctions.GetFileVersion(Path.Combine(FormDriver.TestFolder("noversion"), "_VERSION.TXT")));
    }

    [Test]
    public void IniReadGivesEmptyWhereFileSectionOrKeyIsMissing()
    {
        FormDriver.DeleteIni();
        string value;
        // With no settings file, the value is an empty string, not null.
        MyFunctions.iniRead("NetworkInterface", "OUT", out value);
        Assert.AreEqual("", value);

        // Once the file exists, a missing section or a missing key also gives an empty string.
        MyFunctions.iniSave("Other", "OUT", "eth0  ,  127.1.0.1");
        MyFunctions.iniRead("NetworkInterface", "OUT", out value);
        Assert.AreEqual("", value);
        MyFunctions.iniRead("Other", "IN", out value);
        Assert.AreEqual("", value);
    }

    [Test]
    public void IniSaveReplacesOrAddsTheKeyAndKeepsTheRest()
    {
        FormDriver.DeleteIni();
        MyFunctions.iniSave("NetworkInterface", "OUT", "eth1  ,  127.2.0.1");
        MyFunctions.iniSave("Other", "OUT", "kept");
        MyFunctions.iniSave("NetworkInterface", "BROADCAST", "127.255.255.255");
        MyFunctions.iniSave("NetworkInterface", "OUT", "eth0  ,  127.1.0.1");

        string value;
        MyFunctions.iniRead("NetworkInterface", "OUT", out value);
        Assert.AreEqual("eth0  ,  127.1.0.1", value);
        MyFunctions.iniRead("NetworkInterface", "BROADCAST", out value);
        Assert.AreEqual("127.255.255.255", value);
        MyFunctions.iniRead("Other", "OUT", out value);
        Assert.AreEqual("kept", value);
        // The second save of OUT replaces its line in place, BROADCAST is added at the end of its
        // section ahead of [Other], and no blank lines are written.
        CollectionAssert.AreEqual(new[] { "[NetworkInterface]", "OUT=eth0  ,  127.1.0.1", "BROADCAST=127.255.255.255", "[Other]", "OUT=kept" },
            File.ReadAllLines(Path.Combine(MyFunctions.iniPath(), "FtpTest.ini")));
    }
}
