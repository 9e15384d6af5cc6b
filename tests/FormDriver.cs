using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FtpTest;

// Starts the main form as the program does, with its WEB_Files in a test folder, and reaches its members
//
public static class FormDriver
{
    /// <summary>
    /// Private and static members are included, since the form's fields and handlers are reached by
    /// name.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

    public static string TestFolder(string name)
    {
        // Each call empties the folder, so callers must use distinct names for folders that must
        // live at the same time.
        string folder = Path.Combine(Path.GetTempPath(), "bridevik-tests", name);
        if (Directory.Exists(folder))
            Directory.Delete(folder, true);
        Directory.CreateDirectory(folder);
        return folder;
    }

    // A WEB_Files folder holding the Service Portal files of that version
    public static string WebFiles(string name, string version)
    {
        string webFiles = Path.Combine(TestFolder(name), "WEB_Files");
        Directory.CreateDirectory(webFiles);
        File.WriteAllText(Path.Combine(webFiles, "_VERSION.TXT"), "BRIDEVIK-COM v" + version + "\r\n");
        File.WriteAllText(Path.Combine(webFiles, "HOME.SHT"), "<html>Service Portal v" + version + "</html>\n");
        return webFiles;
    }

    // The form's settings file (under a test runner, Mono names Application.ProductName after the calling assembly)
    public static void DeleteIni()
    {
        File.Delete(Path.Combine(MyFunctions.iniPath(), "FtpTest.ini"));
    }

    public static frmFtpUpgrade Start(string webFilesPath)
    {
        // The static path is set before construction, so the form starts with the test folder.
        typeof(frmFtpUpgrade).GetField("sWEBFilesPath", Members).SetValue(null, webFilesPath);
        frmFtpUpgrade form = new frmFtpUpgrade();
        form.Show();
        // Show runs Load, and DoEvents handles the queued messages before a test reads the
        // controls.
        Application.DoEvents();
        return form;
    }

    // private members of the object's class or of a class it derives from
    static T Member<T>(object target, Func<Type, T> find) where T : MemberInfo
    {
        // The search goes class by class because NonPublic lookups skip private members of base
        // classes. A name that no class has ends in NullReferenceException once BaseType is null.
        for (Type type = target.GetType(); ; type = type.BaseType)
        {
            T member = find(type);
            if (member != null)
                return member;
        }
    }

    public static T Get<T>(object target, string field)
    {
        return (T)Member(target, type => type.GetField(field, Members)).GetValue(target);
    }

    public static object Call(object target, string method, params object[] args)
    {
        try
        {
            // An overloaded method name makes GetMethod throw AmbiguousMatchException.
            return Member(target, type => type.GetMethod(method, Members)).Invoke(target, args);
        }
        catch (TargetInvocationException ex)
        {
            // This rethrows the method's own exception, so asserts see it; its stack trace starts
            // again here.
            throw ex.InnerException;
        }
    }
}

// Answers the modal boxes that open while it lives, in turn (the last answer repeats), and keeps their texts;
// a save dialog gets saveAs as its file name
//
public class ModalAnswers : IDisposable
{
    public List<string> Texts = new List<string>();
    readonly Queue<DialogResult> answers;
    readonly string saveAs;
    /// <summary>
    /// A WinForms timer ticks on the UI thread, inside the modal loop of an open box, so it can
    /// answer the box that blocks the test.
    /// </summary>
    readonly Timer timer = new Timer();

    public ModalAnswers(string saveAs, params DialogResult[] answers)
    {
        this.saveAs = saveAs;
        this.answers = new Queue<DialogResult>(answers);
        timer.Interval = 100;
        timer.Tick += delegate { Answer(); };
        timer.Start();
    }

    public ModalAnswers(params DialogResult[] answers) : this(null, answers)
    {
    }

    void Answer()
    {
        // The list is copied first because answering a box closes it and changes OpenForms.
        foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
        {
            // These are internal class and field names of Mono's WinForms, which the tests run
            // under.
            if (box.GetType().Name == "MessageBoxForm")
            {
                Texts.Add(FormDriver.Get<string>(box, "msgbox_text"));
                // The last answer stays queued so it repeats. An empty answers list makes Peek
                // throw.
                box.DialogResult = (answers.Count > 1) ? answers.Dequeue() : answers.Peek();
            }
            else if (box.GetType().Name == "DialogForm")
            {
                FileDialog dialog = FormDriver.Get<FileDialog>(box, "owner");
                FormDriver.Get<ComboBox>(dialog, "fileNameComboBox").Text = saveAs;
                FormDriver.Call(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
            }
        }
    }

    public void Dispose()
    {
        timer.Dispose();
    }
}
