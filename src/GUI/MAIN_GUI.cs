/*
 * Runs a desktop tool that finds devices on a chosen local network interface, lists them in a
 * grid, and uploads the local web portal files to a selected device over FTP. After uploading, it
 * downloads each file back and checks it against the local copy with MyFunctions.FileCompare. On
 * first load it moves the files beside the program into a WEB_Files folder, then lists the
 * machine's Ethernet and Wi-Fi IPv4 interfaces. A search sends repeated identify requests through
 * FtpUdp and builds space-separated entries in a hidden list box, which fillTheGrid copies into
 * the grid. Clicking a row fills the shared selectedDevice field, which the upgrade, IP-change and
 * browser actions then read. All work runs on the UI thread, and Application.DoEvents calls keep
 * the status bar, progress bars and colored log terminal repainting during long network calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;



namespace FtpTest
{
    public partial class frmFtpUpgrade : Form
    {

        /// <summary>
        /// Shared generator that seeds transXid when the form is built; btnSearch_Click draws a
        /// fresh value from it before every search.
        /// </summary>
        static Random random = new Random();
        /// <summary>
        /// Toggled by Ctrl+PageDown in ProcessCmdKey. It shows the log terminal, Test button and
        /// Force Upgrading menu item. While set, upgradWEBServerFile offers to install an older
        /// portal over a newer one instead of refusing.
        /// </summary>
        static bool debugIsActive = false;


        /// <summary>
        /// Picks the text color TerminalShow applies to a log entry. RECEIVE entries are the ones
        /// appended without trimming trailing newlines and adding exactly one.
        /// </summary>
        private enum ADD_TO_MON_TYPE
        {
            TRANSMIT = 1,
            RECEIVE = 0,
            GUIDE = 2,
            PASSED = 3,
            FAILED = 4,
            STREAMING_CH1 = 5,
            STREAMING_CH2 = 6,

        }

        List<string> fnames;
        List<string> attribs;

        /// <summary>
        /// The two FTP directories tried for the portal files: the first, then the second. Both
        /// getFtpDirectory and the version-file lookups in findnewDevices and updateDataMemory use
        /// this order.
        /// </summary>
        const string WS_MainDirectory = "/SYSVOLUME/PORT_1/SX/PUB/";
        const string WS_MainDirectory_Without_SyVolume = "/PORT_1/SX/PUB/";
        const string WS_VersionFile = "_VERSION.TXT";

        /// <summary>
        /// Overwritten by every ConvertWebDataToNumber call with the numbers parsed from a register
        /// reply.
        /// </summary>
        ushort[] Words0;

        /// <summary>
        /// Incremented by myFtpWriteCallback after each asynchronous block write in UploadFile1; it
        /// is static because the callback is static.
        /// </summary>
        static int numFilesUploaded = 0;
        const string UserId = "admin";
        const string Password = "admin";
        const string sBridevikString = "BRIDEVIK-COM";
        const string sUnknown_String = "Unknown";

        /// <summary>
        /// Local folder that is the source of every upload and the reference for every
        /// verification; copyWebFileToDir fills it when it does not exist at startup.
        /// </summary>
        static string sWEBFilesPath = System.Windows.Forms.Application.StartupPath + "\\WEB_Files";
        static string sHTTPVersionFilePAth = sWEBFilesPath + "\\HOME.SHT";
        /// <summary>
        /// State shared by the whole form. selectDevice, lbDevices_SelectedIndexChanged and
        /// findnewDevices fill it, and the upgrade, version check and IP change read it. Many paths
        /// call clearAll before refilling it, so it only holds the most recently handled device.
        /// </summary>
        HilscherDevice selectedDevice = new HilscherDevice();

        /// <summary>
        /// Used by the static FTP helpers (UploadFile1, DownloadFile, ListDirectory, ReadftpFile).
        /// Other helpers build their own NetworkCredential from the same constants.
        /// </summary>
        public static NetworkCredential credential = new NetworkCredential(UserId, Password);

        const string sLocalCompareFile = "\\MyVerifyFile";
        /// <summary>
        /// Scratch folder where VerifingFiles downloads the uploaded files back for comparison; it
        /// is deleted and recreated at the start of each verification.
        /// </summary>
        String CompareDirectory = Application.StartupPath + sLocalCompareFile;

        /// <summary>
        /// Column indices of dataGridView1 in the order the designer adds them: MAC, IP, device
        /// name, device SN, protocol, portal version, serial number, device type. selectDevice
        /// reads cells through these values, so the two orders must stay in step.
        /// </summary>
        enum GridColom
        {
            grdMAC_Col,
            grdIP_Col,
            grdDeviceNameN_Col,
            grdSN_Col,
            grdProtocol_Col,
            grdWebVer_Col,
            grdHilDSN_Col,
            grdHilDType_Col
        }
        /// <summary>
        /// Transaction id passed to every FtpUdp.sendIdentifyRequest in a search; a new random
        /// value is drawn per search click.
        /// </summary>
        uint transXid = (uint)random.Next();
        /// <summary>
        /// Grid row last clicked, or -1 before any click. EnabledDisableDevice does nothing while
        /// it is -1.
        /// </summary>
        int gridRow = -1;

        /// <summary>
        /// Byte buffer that ConvertWebDataToNumber fills in low-byte-first order; 256 bytes leave
        /// room for up to 128 words starting at offset 0.
        /// </summary>
        byte[] rb = new byte[256];


        public frmFtpUpgrade()
        {
            // selectedDevice is cleared right after the controls are built, so no handler sees
            // stale device data before a search.
            InitializeComponent();
            selectedDevice.clearAll();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // Lets the form paint before the possibly slow file move and interface enumeration
                // below.
                System.Windows.Forms.Application.DoEvents();
                // Runs only when WEB_Files is absent, so the files next to the program are moved
                // into it once; later starts use the existing folder as is.
                if (Directory.Exists(sWEBFilesPath) == false)
                {
                    copyWebFileToDir();
                }
                string sBroadcast;
                // An empty BROADCAST value leaves FtpUdp's own broadcast address unchanged; any
                // other text replaces it for all identify requests.
                MyFunctions.iniRead("NetworkInterface", "BROADCAST", out sBroadcast);
                if (sBroadcast != "")
                    FtpUdp.sBroadcastAddress = sBroadcast;

                updateNetworkInterfaces();
                Application.DoEvents();

                
                // The title shows the version read from the local _VERSION.TXT, which is the
                // portal version an upgrade would install.
                float verOfApp = MyFunctions.GetFileVersion(sWEBFilesPath + "\\" + WS_VersionFile);
                this.Text = Application.ProductName + " v" + Application.ProductVersion + "               (Uploading Service Portal v" + verOfApp.ToString() + " )";
                richTxtTerminal.Text = "";
                
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Ctrl+PageDown flips debug mode. Turning it on shows the terminal, Test button and Force
        /// Upgrading menu item and paints the top separator red; turning it off hides them again.
        /// Every other key goes to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if (keyData == (Keys.Control | Keys.PageDown))
                {
                    debugIsActive = !debugIsActive;
                    richTxtTerminal.Visible = debugIsActive;
                    // The IP editing controls follow the grid selection, not the debug flag, so
                    // they appear whenever a row is selected.
                    btnChangeIP.Visible = dataGridView1.SelectedRows.Count > 0;
                    ipAddressControl1.Visible = dataGridView1.SelectedRows.Count > 0;
                    btnTest.Visible = debugIsActive;
                    forceUpgradingToolStripMenuItem.Visible = debugIsActive;
                    panel8.BackColor =  debugIsActive? System.Drawing.Color.Red : System.Drawing.Color.CornflowerBlue;
                    // Returns true when debug mode was switched on, which marks the key as
                    // handled. When it was switched off, false lets normal key processing see the
                    // key as well.
                    return debugIsActive;
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                add2Log("ProcessCmdKey Exception \n" + ex.ToString());
                return false;
              
            }
        }

        /// <summary>
        /// Moves every file in the startup folder into WEB_Files, except files whose names contain
        /// the product name or IPAddressControlLib. This keeps the program and its control library
        /// in place. Files are moved, not copied, so the startup folder holds no portal files
        /// afterwards.
        /// </summary>
        private void copyWebFileToDir()
        {
            try
            {
                Directory.CreateDirectory(sWEBFilesPath);
                string[] fileList = Directory.GetFiles(Application.StartupPath);
                foreach (string file in fileList)
                {
                    string fname = Path.GetFileName(file);
                    if ((fname.Contains(Application.ProductName) == false) && (fname.Contains("IPAddressControlLib") == false))
                    {
                        File.Move(file, sWEBFilesPath + "\\" + fname);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure ends the application, because the upload and verification cannot run
                // without the WEB_Files folder. Files already moved stay in the new folder.
                MessageBox.Show(ex.Message);
                Application.Exit();
            }
        }

        /// <summary>
        /// Treats a successful FTP directory listing as proof that the directory exists. A
        /// WebException means it does not and is also logged and shown in the status bar. Other
        /// exception types reach the caller.
        /// </summary>
        public bool DoesFtpDirectoryExist(string dirPath)
        {
            bool bRes = false;
            try
            {
                FtpWebRequest requestDir = (FtpWebRequest)WebRequest.Create(dirPath);
                requestDir.Credentials = new NetworkCredential(UserId, Password);
                requestDir.Method = WebRequestMethods.Ftp.ListDirectory;

                using (var resp = (FtpWebResponse)requestDir.GetResponse())
                {
                    bRes = true;
                }
            }
            catch (WebException ex)
            {
                add2Log("DoesFtpDirectoryExist Exception: " + ex.ToString(), ADD_TO_MON_TYPE.FAILED);
                addStatus(ex.ToString());
                return bRes;
            }
            add2Log(dirPath + ((bRes == true) ? "    Exist": "   Not Exist"), ADD_TO_MON_TYPE.GUIDE);
            return bRes;
        }

        /// <summary>
        /// Uploads every file of the local folder From to the FTP directory To and returns how many
        /// succeeded. Files whose names contain the product name are skipped without counting. A
        /// failed file does not stop the loop; it is logged, the upload bar turns red and the next
        /// file is tried.
        /// </summary>
        public int UploadFile(string From, string To)
        {
            int numFilesCopied = 0;
            string[] files = System.IO.Directory.GetFiles(From);

            // The bar's maximum counts every file, including skipped ones, and both bars restart
            // from their minimum for this run.
            pbUpgrading.Maximum = files.Length;
            pbUpgrading.Value = pbUpgrading.Minimum;
            pbVerifing.Value = pbVerifing.Minimum;
            Application.DoEvents();

            // An empty folder returns 0 before any FTP work. CopyFiles then compares 0 with 0 and
            // goes on to verification.
            if (files.Length == 0)
                return numFilesCopied;

            try
            {
                using (WebClient ftp = new WebClient())
                {
                    ftp.Credentials = new NetworkCredential("admin", "admin");
                    foreach (var file in files)
                    {
                        try
                        {
                            // The remote name is To followed by everything in the local path after
                            // From.
                            string relativeFileName = file.Substring(From.Length, file.Length - From.Length);
                            string toFile = To + relativeFileName;
                            
                            if (Path.GetFileName(file).Contains(System.Windows.Forms.Application.ProductName))
                                continue;
                            // UploadFile1 returns false on FTP errors, but a local read error
                            // throws; the catch below absorbs it and the loop moves on without
                            // advancing the bar.
                            bool success = UploadFile1(file, toFile);

                            if (success)
                            {
                                numFilesCopied++;
                                addStatus(numFilesCopied.ToString() + "/" + files.Length + " Copy  Passed");
                                add2Log(numFilesCopied.ToString() + "/" + files.Length + " " + relativeFileName + " Copied", ADD_TO_MON_TYPE.PASSED);
                                Application.DoEvents();

                            }
                            else
                            {
                                add2Log( file + " Not Copied", ADD_TO_MON_TYPE.FAILED);
                                addStatus(file + " Not Copied");
                                // The red color is set here and stays on the bar; nothing in this
                                // method resets it for the next run.
                                pbUpgrading.BackColor = System.Drawing.Color.Red;
                            }
                            pbUpgrading.Value++;
                            Application.DoEvents();

                        }
                        catch (Exception)
                        {
                            addStatus("");

                        }
                    }
                    addStatus("");
                    // The bar ends at the count of uploaded files. With two of five files failing
                    // it shows 3 of 5.
                    pbUpgrading.Value = numFilesCopied;
                    return numFilesCopied;
                }

            }
            catch (Exception ex)
            {
                add2Log("UploadFile Exception:" + ex.ToString(), ADD_TO_MON_TYPE.GUIDE);
                return numFilesCopied;

            }

        }

        /// <summary>
        /// Despite the parameter names, From is the remote FTP directory and To is the local
        /// WEB_Files folder, as VerifyUpgradingFiles passes them. Each local file is downloaded
        /// back into CompareDirectory and compared with its original. The first missing download or
        /// mismatch shows a message and returns the count verified so far.
        /// </summary>
        private int VerifingFiles(string From, string To)
        {
            ushort numFilesVerified = 0;
            // The list comes from the local folder, so files present only on the device are never
            // checked.
            string[] files = System.IO.Directory.GetFiles(To);

            pbVerifing.Maximum = files.Length;
            pbVerifing.Value = pbVerifing.Minimum;
            addStatus("Verifying");

            try
            {
                // Starting from an empty folder ensures a download that fails every retry leaves
                // no file behind, so the File.Exists test below cannot pass on a copy from an
                // earlier run.
                if (Directory.Exists(CompareDirectory))
                    Directory.Delete(CompareDirectory, true);
                Directory.CreateDirectory(CompareDirectory);

                foreach (var file in files)
                {
                   
                    if(Path.GetFileName(file).Contains(System.Windows.Forms.Application.ProductName))
                        continue;
                    int i;
                    // Skips the folder path and its separator. For To = C:\App\WEB_Files and file
                    // C:\App\WEB_Files\HOME.SHT the result is HOME.SHT.
                    string relativeFileName = file.Substring(To.Length + 1, file.Length - To.Length - 1);
                    // Up to ten download attempts with a 50 ms pause after each failure, so a file
                    // that never arrives costs at least half a second of sleeping before it is
                    // reported.
                    for (i = 0; i < 10; i++)
                    {
                        bool success = DownloadFile(From + relativeFileName, CompareDirectory + "\\" + relativeFileName);
                        if (success == true)
                        {
                            // i is the number of earlier failed attempts, so 0 means the first
                            // download worked.
                            add2Log(relativeFileName + " Download after " + i.ToString() + " Trying", ADD_TO_MON_TYPE.GUIDE);
                            break;

                        }
                       System.Threading.Thread.Sleep(50);
                    }

                    if (File.Exists(CompareDirectory + "\\" + relativeFileName))
                    {
                        // The file counts as verified only if MyFunctions.FileCompare reports the
                        // original and the downloaded copy equal.
                        bool isEqual = MyFunctions.FileCompare(To + "\\" + relativeFileName, CompareDirectory + "\\" + relativeFileName);
                        if (isEqual == true)
                        {
                            numFilesVerified++;
                            addStatus(numFilesVerified.ToString() + "/" + files.Length + ". Verify  Passed");
                            add2Log(numFilesVerified.ToString() + ". Verify " + relativeFileName + " Passed", ADD_TO_MON_TYPE.GUIDE);
                        }
                        else
                        {

                            pbVerifing.BackColor = System.Drawing.Color.Red;
                            addStatus(numFilesVerified.ToString() + "/" + files.Length + ". Verify  Failed Verifying");
                            add2Log(numFilesVerified.ToString() + ". Verify " + relativeFileName + " Failed Verifying", ADD_TO_MON_TYPE.GUIDE);
                            // Verification stops at the first bad file. The returned count is then
                            // lower than the uploaded count, and CopyFiles reports the upgrade as
                            // failed.
                            MessageBox.Show("Verify failed – please press \"Upgrade\" button again.", "Verify Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return numFilesVerified;
                        }
                    }
                    else
                    {
                        pbVerifing.BackColor = System.Drawing.Color.Red;
                        addStatus(numFilesVerified.ToString() + "/" + files.Length + ". Verify  Failed Downloading");
                        add2Log(numFilesVerified.ToString() + ". Verify " + relativeFileName + " Failed Downloading", ADD_TO_MON_TYPE.GUIDE);
                        MessageBox.Show("Verify failed – please press \"Upgrade\" button again.", "Verify Failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return numFilesVerified;
                    }

                    // The guard keeps Value within Maximum, since setting a ProgressBar beyond its
                    // maximum throws.
                    if(pbVerifing.Value < pbVerifing.Maximum)
                        pbVerifing.Value++;
                    Application.DoEvents();
                }
                // The bar ends at the number of verified files. An exception in the loop skips
                // this line and leaves the bar red instead.
                pbVerifing.Value = numFilesVerified;
            }
            catch (Exception ex)
            {
                pbVerifing.BackColor = System.Drawing.Color.Red;
                add2Log("VerifingFiles Exception /n" + ex.ToString(), ADD_TO_MON_TYPE.GUIDE);
            }
            add2Log("Verifying End", ADD_TO_MON_TYPE.GUIDE);
            Application.DoEvents();
            return numFilesVerified;
        }

        /// <summary>
        /// Uploads one file with FTP STOR and returns whether the server accepted it. The whole
        /// file is read into memory first, and ContentLength is set to its size. Errors opening the
        /// local file are not caught here and reach the caller.
        /// </summary>
        public static bool UploadFile1(string localFName, string remoteFName)
        {
            bool bRes = true;
            FtpWebRequest upGradeWeb = (FtpWebRequest)WebRequest.Create(remoteFName);
            upGradeWeb.Method = WebRequestMethods.Ftp.UploadFile;
            upGradeWeb.KeepAlive = true;

            upGradeWeb.Credentials = credential;

            // Read the file that will be uploaded
            FileStream sourceStream = new FileStream(localFName, FileMode.Open, FileAccess.Read);
            // The buffer is sized from the stream length, so the file must fit in a single byte
            // array.
            byte[] fileContents = new byte[sourceStream.Length];
            sourceStream.Read(fileContents, 0, (int)sourceStream.Length);
            sourceStream.Close();
            upGradeWeb.ContentLength = fileContents.Length;

            // Request the bytes to the file
            try
            {
                using (Stream reqStream = upGradeWeb.GetRequestStream())
                {
                    try
                    {
                        // BeginWrite is followed at once by a wait on its handle and EndWrite, so
                        // the write blocks until the data is sent; the callback only bumps a
                        // counter.
                        IAsyncResult asyncRes = reqStream.BeginWrite(fileContents, 0, fileContents.Length, new AsyncCallback(myFtpWriteCallback), null);
                        asyncRes.AsyncWaitHandle.WaitOne();//block until done
                        reqStream.EndWrite(asyncRes);
                        bRes = true;
                    }
                    catch (WebException )
                    {
                        bRes = false;
                    }
                }
                // Closing the request stream and then reading the response completes the FTP
                // transfer. A server error raised here lands in the outer catch and makes the
                // result false.
                using (var resp = (FtpWebResponse)upGradeWeb.GetResponse())
                {
                     
                }
                
            }
            catch (WebException)
            {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Counts finished asynchronous writes in the static numFilesUploaded; any exception inside
        /// is swallowed so the write itself is not affected.
        /// </summary>
        public static void myFtpWriteCallback(IAsyncResult ar)
        {
            try
            {
                numFilesUploaded++;
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Downloads the FTP file From into the local path fname and returns false on a
        /// WebException. Other exceptions, such as a local write error, reach the caller; in
        /// VerifingFiles that is the outer catch.
        /// </summary>
        public bool DownloadFile(string From, string fname)
        {
            bool bRes = true;
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(From);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.Credentials = credential;
            request.KeepAlive = true;
            try
            {

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    Stream responseStream = response.GetResponseStream();
                    // FileMode.Create overwrites any file already at fname, so a retry replaces a
                    // partial earlier copy.
                    using (FileStream fs = new FileStream(fname, FileMode.Create))
                    {
                        // Copies the response in chunks of up to 2096 bytes until Read returns 0,
                        // which marks the end of the download.
                        int bufferSize = 2096;
                        int readCount;
                        byte[] buffer = new byte[bufferSize];

                        readCount = responseStream.Read(buffer, 0, bufferSize);
                        while (readCount > 0)
                        {
                            fs.Write(buffer, 0, readCount);
                            readCount = responseStream.Read(buffer, 0, bufferSize);
                        }
                        fs.Close();
                    }
                }
                bRes = true;
            }
            catch (WebException)
            {
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Returns the bare names of the entries in an FTP directory, using the simple name
        /// listing. Any error is thrown again to the caller.
        /// </summary>
        private List<string> GetAllFtpFiles(string ParentFolderpath)
        {
            try
            {

                string line;
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(ParentFolderpath);
                ftpRequest.Credentials = new NetworkCredential(UserId, Password);
                ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;
                using (FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse())
                {
                    Stream responseStream = ftpResponse.GetResponseStream();
                    StreamReader responseStreamReader = new StreamReader(responseStream);
                    List<string> result = new List<string>();
                    line = responseStreamReader.ReadLine();
                    // Reading stops at the end of the stream or at the first empty line, so
                    // entries after a blank line would be missed.
                    while (!string.IsNullOrEmpty(line))
                    {
                        // Keeps only the text after the last '/', so a listing that returns
                        // a/b/HOME.SHT yields HOME.SHT.
                        string[] fName = line.Split(new char[] { '/' });
                        line = fName[fName.Count() - 1];

                        result.Add(line);
                        line = responseStreamReader.ReadLine();
                    }
                    responseStreamReader.Close();
                    return result;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes an FTP directory; failures are not caught and reach the caller as exceptions.
        /// </summary>
        public static void DeleteFTPFolder(string Folderpath)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(Folderpath);
            request.Method = WebRequestMethods.Ftp.RemoveDirectory;
            request.Credentials = new NetworkCredential(UserId, Password);

            // This call is synchronous. operation won't complete until either an exception occurs or the resource is returned.
            request.GetResponse().Close();
        }

        /// <summary>
        /// Returns the FTP URL of the first portal directory that exists on the selected device,
        /// trying the SYSVOLUME path before the shorter one, or null if neither can be listed. Each
        /// probe logs its result to the terminal.
        /// </summary>
        private string getFtpDirectory()
        {
            string upgradingDirectory = null;
            string ftpAddress = "ftp://" + selectedDevice.BoardInfo.HilscherIPAddressStr;
            if (DoesFtpDirectoryExist(ftpAddress + "/" + WS_MainDirectory) == true)
            {
                upgradingDirectory = ftpAddress + "/" + WS_MainDirectory;
            }
            else if (DoesFtpDirectoryExist(ftpAddress + "/" + WS_MainDirectory_Without_SyVolume) == true)
            {
                upgradingDirectory = ftpAddress + "/" + WS_MainDirectory_Without_SyVolume;
            }

            return upgradingDirectory;
        }

        /// <summary>
        /// Runs one full upgrade: find the remote directory, upload every local file, then verify.
        /// Success is shown only when the uploaded count equals the number of local files and the
        /// verified count equals the uploaded count. Either shortfall reports a failed upgrade.
        /// </summary>
        private bool CopyFiles()
        {

            string directory = getFtpDirectory();
            bool bResult = true;
            if (directory != null)
            {
                System.Windows.Forms.Application.DoEvents();
                string sourceDirectory = sWEBFilesPath;

                // This counts every file in the folder, including any UploadFile skips, so the
                // counts below match only when nothing was skipped and every upload succeeded.
                int numFiles = System.IO.Directory.GetFiles(sourceDirectory).Length;

                int numFilesCopied = UploadFile(sourceDirectory, directory);
                if (numFilesCopied == numFiles)
                {
                    // VerifyUpgradingFiles probes the device directory again through
                    // getFtpDirectory before downloading anything back.
                    if (VerifyUpgradingFiles() == numFilesCopied)
                    {
                        MessageBox.Show("The files have been copied successfully", "The upgrade was completed successfully", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        addStatus("The upgrade was completed successfully");
                    }
                    else
                    {
                        addStatus("The upgrade failed");
                        bResult = false;
                    }
                }
                else
                {
                    MessageBox.Show("The files have been Not copied successfully", "The upgrade failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    addStatus("The upgrade failed");
                    bResult = false;
                }
                // Logged whether the upgrade passed or failed, for example "7 Files copied from
                // 8".
                add2Log(numFilesCopied.ToString() + " Files copied from " + numFiles.ToString(), ADD_TO_MON_TYPE.GUIDE);
                
                System.Windows.Forms.Application.DoEvents();
            }
            else
            {
                MessageBox.Show("The portal service directory path was not found", "Portal service directory path was not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                addStatus("The portal service directory path was not found");
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Resolves the device directory again and returns how many files passed verification, or 0
        /// when no portal directory is found. The remote directory goes first and the local folder
        /// second, matching VerifingFiles' use of its parameters.
        /// </summary>
        private int VerifyUpgradingFiles()
        {
            int numFilesVerified = 0;
            string verifyDirectory = getFtpDirectory();
            string sourceDirectory = sWEBFilesPath;
            if (verifyDirectory != null)
            {
                numFilesVerified = VerifingFiles(verifyDirectory, sourceDirectory);
            }


            return numFilesVerified;
        }

        /// <summary>
        /// Returns the text of the remote file only when a detailed listing of the same path
        /// returns at least one line. Otherwise, or when the download fails, it returns null.
        /// </summary>
        string ReadFtpFile(string remoteDir)
        {
            string html = null;
            List<string> fnames, attribs;
            ListDirectory(remoteDir, out fnames, out attribs);
            if (fnames.Count > 0)
            {
                html = DownloadStringFile(remoteDir);
            }
            return html;
        }

        /// <summary>
        /// Decides whether an upgrade may proceed by comparing the version in the local
        /// _Version.txt with the version text read from the device. It asks for confirmation as
        /// needed, then calls CopyFiles. Any exception is logged and reported in the status bar
        /// instead of reaching the button handler.
        /// </summary>
        private void upgradWEBServerFile()
        {
            try
            {
                // Both versions pass through MyFunctions.getWebVer, so the comparisons below are
                // between floats parsed from the two version texts.
                float newVerFileVer = MyFunctions.getWebVer(File.ReadAllText(sWEBFilesPath + "/_Version.txt"));
                float currentWenVer = MyFunctions.getWebVer(selectedDevice.WEB_Version_STR);

                // Equal versions ask before reinstalling, with No as the default button.
                if (currentWenVer == newVerFileVer)
                {
                    if (MessageBox.Show("The version of Service Portal inside BRIDEVIK-COM (v" + currentWenVer.ToString() +
                        ") does not need upgrading. Continue anyway?", "Upgrading permission",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                }
                else if (currentWenVer > newVerFileVer)
                {
                    // Installing an older portal over a newer one is refused outright unless debug
                    // mode is on; in debug mode it asks, with No as the default.
                    if (debugIsActive == false)
                    {
                        MessageBox.Show("The Service Portal version inside the BRIDEVIK-COM (v" + currentWenVer.ToString() +
                            ") is higher than the version you are trying to update(v" + newVerFileVer.ToString() + ").",
                                                "Upgrading denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;

                    }
                    else if (MessageBox.Show("The Service Portal version inside the BRIDEVIK-COM (v" + currentWenVer.ToString() +
                    ") is higher than the version you are trying to update(v" + newVerFileVer.ToString() + ").\n Continue anyway?", "Upgrading permission",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    // A newer local version on a device whose grid row said Unknown gets a
                    // stronger warning with Cancel as the default. Anything but Yes aborts. A
                    // recognised device gets a plain Yes/No with Yes as the default.
                    if (selectedDevice.DeviceName == sUnknown_String)
                    {

                        if (MessageBox.Show("This device is not recognized as BRIDEVIK-COM. If you continue with this process, you may change its WEB UTILITY. Are you sure you want to continue with the WEB UTILITY modification process??",
                            "Caution is required here", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    else if (MessageBox.Show("Are you sure you want to continue with the WEB UTILITY modification process??",
                           "Upgrading permission", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                addStatus("Start copying");
                add2Log("Start copying files for this device S.N: " + selectedDevice.BridevikComSn.ToString(), ADD_TO_MON_TYPE.RECEIVE);

                // CopyFiles reports the outcome through its own message boxes and status text.
                CopyFiles();
            }
            catch (Exception ex)
            {
                add2Log("Upgrade Service Portal File Exception:\n" + ex.ToString(), ADD_TO_MON_TYPE.GUIDE);
                addStatus("The Service Portal update failed, see log file.");
            }
        }


        /// <summary>
        /// Disables the whole form and shows the wait cursor for the duration of the upgrade, so no
        /// other control can start work while the UI thread pumps messages through DoEvents. Both
        /// paths restore the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                this.Enabled = false;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                upgradWEBServerFile();
                this.Enabled = true;
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch
            {
                this.Enabled = true;
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Sets the status bar text and pumps messages so the new text shows even while a long
        /// synchronous operation keeps the UI thread busy.
        /// </summary>
        private void addStatus(string sAdd)
        {
            toolStripStatusLabel1.Text = sAdd;
            Application.DoEvents();
        }

        /// <summary>
        /// Empty text is ignored. For every type other than RECEIVE, trailing newlines are reduced
        /// to exactly one, so "done\n\n" and "done" both become "done\n".
        /// </summary>
        private void add2Log(string str, ADD_TO_MON_TYPE type = ADD_TO_MON_TYPE.GUIDE)
        {
            if (str.Length == 0)
                return;

                if(type != ADD_TO_MON_TYPE.RECEIVE)
                    str = str.TrimEnd(new char[] { '\n' }) + "\n";
                TerminalShow(str, type);
        }

        /// <summary>
        /// Appends text to the log terminal and colors just the appended part by its type. The
        /// caret then goes back to the end and the view scrolls there. The terminal stays hidden
        /// unless debug mode is on, but it keeps collecting entries either way.
        /// </summary>
        private void TerminalShow(string str, ADD_TO_MON_TYPE type)
        {

            System.Drawing.Color TRANSMIT = System.Drawing.Color.BlueViolet;
            System.Drawing.Color RECEIVE = System.Drawing.Color.Blue;
            System.Drawing.Color GUIDE = System.Drawing.Color.Black;
            System.Drawing.Color GREEN = System.Drawing.Color.Green;
            System.Drawing.Color STREAMING_CH1 = System.Drawing.Color.DarkBlue;
            System.Drawing.Color PASSED = System.Drawing.Color.Blue;
            System.Drawing.Color FAILED = System.Drawing.Color.Red;

            if (type != ADD_TO_MON_TYPE.RECEIVE)
                str = str.TrimEnd(new char[] { '\n' }) + "\n";
            richTxtTerminal.AppendText(str);


            // Selects the text just appended. If the terminal held 10 characters and "ok.\n" is
            // added, the length becomes 14 and selection starts at 10. A difference of 0 or 1
            // starts at 0, which also recolors a single earlier character.
            richTxtTerminal.SelectionStart = (richTxtTerminal.Text.Length - str.Length > 1) ? richTxtTerminal.Text.Length - str.Length : 0;
            richTxtTerminal.SelectionLength = str.Length;

            switch (type)
            {

                // The local variable names do not match their cases: STREAMING_CH1 entries are
                // green and STREAMING_CH2 entries use the dark blue held in the local named
                // STREAMING_CH1. PASSED and RECEIVE share the same blue.
                case ADD_TO_MON_TYPE.STREAMING_CH1:
                    richTxtTerminal.SelectionColor = GREEN;
                    break;
                case ADD_TO_MON_TYPE.STREAMING_CH2:
                    richTxtTerminal.SelectionColor = STREAMING_CH1;
                    break;
                case ADD_TO_MON_TYPE.RECEIVE:
                    richTxtTerminal.SelectionColor = RECEIVE;
                    break;

                case ADD_TO_MON_TYPE.GUIDE:
                    richTxtTerminal.SelectionColor = GUIDE;
                    break;
                case ADD_TO_MON_TYPE.TRANSMIT:
                    richTxtTerminal.SelectionColor = TRANSMIT;
                    break;

                case ADD_TO_MON_TYPE.PASSED:
                    richTxtTerminal.SelectionColor = PASSED;
                    break;

                case ADD_TO_MON_TYPE.FAILED:
                    richTxtTerminal.SelectionColor = FAILED;
                    break;

            }

            // Collapsing the selection to the end keeps the next append from inheriting the color
            // set above.
            richTxtTerminal.SelectionStart = richTxtTerminal.Text.Length - 1;
            richTxtTerminal.SelectionLength = 0;
            richTxtTerminal.ScrollToCaret();

            Application.DoEvents();

        }


        #region "Functions"
        /// <summary>
        /// Rebuilds the interface list from the machine's Ethernet and Wi-Fi adapters. Each adapter
        /// appears as "name  ,  IPv4" with its first IPv4 address; adapters without one are left
        /// out. The interface saved in the ini file is reselected when its text still matches
        /// exactly.
        /// </summary>
        private void updateNetworkInterfaces()
        {
            string sNetInterface = "";
            // The saved choice is read before the list is rebuilt, because each selection change
            // below writes this same ini key through NetInterfaceComboBox_SelectedIndexChanged.
            MyFunctions.iniRead("NetworkInterface", "OUT", out sNetInterface);
            int sIndex = -1;

            NetInterfaceComboBox.Items.Clear();

            int count = 0;
            try
            {

                foreach (System.Net.NetworkInformation.NetworkInterface netInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {

                    if (netInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211 ||
                        netInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet)
                    {
                        // The comma in this text is what getEthernetCardIP and
                        // getIPFromNetInterface split on to get the address back.
                        string strIPAddres = netInterface.Name + "  ,  ";

                        foreach (System.Net.NetworkInformation.UnicastIPAddressInformation unicastIPAddress in netInterface.GetIPProperties().UnicastAddresses)
                        {
                            if (unicastIPAddress.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                strIPAddres += unicastIPAddress.Address.ToString();
                                NetInterfaceComboBox.Items.Add(strIPAddres);
                                if (sNetInterface == strIPAddres)
                                {
                                    sIndex = count;
                                }
                                count++;
                                System.Windows.Forms.Application.DoEvents();
                                // Only the first IPv4 address of an adapter is listed, so an
                                // adapter with several addresses contributes one entry.
                                break;
                            }
                        }
                    }
                }

                // A single interface is selected automatically. Otherwise the saved index is used,
                // and -1 (no match) leaves nothing selected, so the search button stays disabled
                // until the user picks one.
                if (NetInterfaceComboBox.Items.Count == 1)
                {
                    NetInterfaceComboBox.SelectedIndex = 0;
                    addStatus("Click the search button to find connected devices");
                }
                else
                {
                    NetInterfaceComboBox.SelectedIndex = sIndex;
                    addStatus("Select the appropriate network interface and then search for devices");
                }
                enableDisableBottuns();

            }
            catch (Exception ex)
            {
                add2Log(ex.Message);
            }

        }

        private bool checkIPs(string HilscherIPAddressStr, string NetInterfaceIP)
        {
            string[] deviceIP = HilscherIPAddressStr.Split(new char[] { '.' });
            string[] netIp = NetInterfaceIP.Split(new char[] { '.' });
            return (deviceIP[0] == netIp[0] && deviceIP[1] == netIp[1]);

        }
        /// <summary>
        /// Searches one interface for devices by sending identify requests and collecting unique
        /// MAC addresses. Each new device becomes an eight-field, space-separated entry in
        /// lbDevices and then a grid row. Devices on the interface's network are probed over FTP
        /// for their portal version; others are listed as Unknown.
        /// </summary>
        private void findnewDevices(string sNetInterface)
        {
            List<string> gFoundMac = new List<string>();
            // An empty string comes back when the interface text is not of the "name , address"
            // form, and that empty source address is passed to the identify request as is.
            string SourceIPStr = getIPFromNetInterface(sNetInterface.Trim());

            try
            {

                // Ten attempts make up the base search budget; the bar tracks the attempts.
                pbUpgrading.Maximum = 10;
                pbUpgrading.Minimum = 0;
                pbUpgrading.Value = pbUpgrading.Minimum;
                pbUpgrading.Visible = true;

                for (int i = pbUpgrading.Minimum; i < pbUpgrading.Maximum; i++)
                {

                    if (pbUpgrading.Value < pbUpgrading.Maximum)
                        pbUpgrading.Value++;
                    Application.DoEvents();

                    // A null IP address in the reply is taken to mean no device answered this
                    // attempt.
                    FtpUdp.FtpBoardInfo BoardInfo = FtpUdp.sendIdentifyRequest(SourceIPStr, this.transXid);
                    //Check if It exsit
                    if (BoardInfo.HilscherIPAddressStr != null)
                    {
                        // Trailing '-' characters are trimmed so the same MAC compares equal in
                        // gFoundMac and reads cleanly in the grid.
                        BoardInfo.sMACAddress = BoardInfo.sMACAddress.TrimEnd(new char[] { '-' });
                        // Cleared here because the fields filled below for this device are read
                        // back when its entry text is built.
                        selectedDevice.clearAll();
                        if (!(gFoundMac.Contains(BoardInfo.sMACAddress)))
                        {
                            gFoundMac.Add(BoardInfo.sMACAddress);
                            // Each newly seen device gives back one attempt, so the search keeps
                            // going while new devices answer. If attempts 3 and 5 each find a new
                            // device, the loop runs twelve times. The first attempt (i = 0) gives
                            // nothing back.
                            if (i > 0)
                                i--;
                            // Devices reporting FtpUdp.InvalidSerialNumber are counted as seen but
                            // not listed.
                            if (BoardInfo.SerialNumber != FtpUdp.InvalidSerialNumber)
                            {
                                // Only devices whose first two address parts match the interface
                                // are probed over FTP; the rest are listed as Unknown without any
                                // connection attempt.
                                if(checkIPs(BoardInfo.HilscherIPAddressStr, SourceIPStr))
                                {
                                    string ftpAddress = "ftp://" + BoardInfo.HilscherIPAddressStr;
                                    // The version file is tried in the SYSVOLUME directory first
                                    // and then in the shorter one; a device with neither gets an
                                    // empty version text.
                                    string webVersionHome  = DownloadStringFile(ftpAddress + WS_MainDirectory + WS_VersionFile);
                                    if (webVersionHome == null)
                                    {
                                        webVersionHome = DownloadStringFile(ftpAddress + WS_MainDirectory_Without_SyVolume + WS_VersionFile);
                                        if (webVersionHome == null)
                                            webVersionHome = "";
                                    }
                                    selectedDevice.WEB_Version_STR = webVersionHome;
                                    // The device counts as recognised when its version text
                                    // contains BRIDEVIK-COM in any letter case.
                                    if (webVersionHome.ToUpper().Contains(sBridevikString))
                                    {
                                        // Reads the protocol and serial fields over HTTP into
                                        // selectedDevice; its result is not checked, so a failed
                                        // read leaves those fields as clearAll left them.
                                        updateDataMemory(BoardInfo.HilscherIPAddressStr);
                                        // The eight space-separated fields must line up with the
                                        // grid columns, because fillTheGrid copies only entries
                                        // that split into exactly eight pieces.
                                        string item = BoardInfo.sMACAddress + " " + BoardInfo.HilscherIPAddressStr + " " + sBridevikString
                                            + " " + selectedDevice.BridevikComSn + " " + selectedDevice.ProtocolClassString
                                            + " " + MyFunctions.getWebVer(selectedDevice.WEB_Version_STR).ToString()
                                            + " " + BoardInfo.SerialNumber + " " + BoardInfo.DeviceType;
                                        if (!(lbDevices.Items.Contains(item)))
                                        {
                                            lbDevices.Items.Add(item);
                                            fillTheGrid();
                                            Application.DoEvents();
                                        }
                                    }
                                    else
                                    {
                                        // A device on the same network without the recognised
                                        // version text gets Unknown in the four device-specific
                                        // fields, keeping the eight-field shape.
                                        string item = BoardInfo.sMACAddress + " " + BoardInfo.HilscherIPAddressStr + " " + sUnknown_String
                                            + " " + sUnknown_String + " " + sUnknown_String + " " + sUnknown_String
                                            + " " + BoardInfo.SerialNumber + " " + BoardInfo.DeviceType ;
                                        if (!(lbDevices.Items.Contains(item)))
                                        {
                                            lbDevices.Items.Add(item);
                                            fillTheGrid();
                                            Application.DoEvents();
                                        }
                                    }

                                }
                                else
                                {
                                    // Devices on another network get the same Unknown entry; their
                                    // portal is not contacted.
                                    string item = BoardInfo.sMACAddress + " " + BoardInfo.HilscherIPAddressStr + " " + sUnknown_String
                                        + " " + sUnknown_String + " " + sUnknown_String + " " + sUnknown_String
                                        + " " + BoardInfo.SerialNumber + " " + BoardInfo.DeviceType ;
                                    if (!(lbDevices.Items.Contains(item)))
                                    {
                                        lbDevices.Items.Add(item);
                                        lbDevices.Update();
                                        fillTheGrid();
                                        Application.DoEvents();
                                    }
                                    else
                                    {
                                        // An entry already in the list, for example from an
                                        // earlier interface in the same search, gives back one
                                        // more attempt.
                                        if (i > 0)
                                            i--;
                                    }
                                }

                            }
                        }
                    }
                }

                // Rebuilds the grid once more and hides the device controls, since clearAll and
                // the selection changes in fillTheGrid have left selectedDevice empty.
                fillTheGrid();
                pbUpgrading.Visible = false;
                pbUpgrading.Value = pbUpgrading.Minimum;
                Application.DoEvents();
                EnabledDisableDevice(false);
                ipAddressControl1.Text = "";
            }
            catch (Exception ex)
            {
                add2Log("findnewDevices Exception: " + ex.ToString());
            }
        }
        /// <summary>
        /// Copies every lbDevices entry into the grid by splitting it on spaces. Only entries with
        /// exactly eight pieces fill their row, so a field containing a space leaves that row
        /// blank. Each row is reached by selecting the list item, which raises
        /// lbDevices_SelectedIndexChanged.
        /// </summary>
        private void fillTheGrid()
        {
            try
            {
                dataGridView1.RowCount = lbDevices.Items.Count;
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    // This selection change raises lbDevices_SelectedIndexChanged, which clears
                    // selectedDevice as a side effect.
                    lbDevices.SelectedIndex = i;
                    string[] str = lbDevices.Text.Split(new char[] { ' ' });
                    if (str.Length == 8)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            dataGridView1.Rows[i].Cells[j].Value = str[j];
                        }
                    }
                }
                dataGridView1.ClearSelection();
                dataGridView1.Refresh();
                dataGridView1.Update();
            }
            catch (Exception ex)
            {
                add2Log("fillTheGrid Exception: " + ex.ToString());

            }
        }

        /// <summary>
        /// Clears the previous results and searches the selected interface. When none is selected
        /// it searches every listed interface in turn, so results from all of them collect in the
        /// same list. The final -1 selection also disables the search button through
        /// enableDisableBottuns.
        /// </summary>
        private void AddHilscherDevices()
        {
            try
            {
                lbDevices.Items.Clear();
                lbDevices.Refresh();
                lbDevices.Update();
                fillTheGrid();
                Application.DoEvents();
                if (NetInterfaceComboBox.Items.Count < 1)
                {
                    MessageBox.Show("There are no Net Interface cards to select", "");
                    return;
                }
                if (NetInterfaceComboBox.SelectedIndex >= 0)
                {
                    findnewDevices(NetInterfaceComboBox.Text);
                }
                else
                {

                    for (int i = 0; i < NetInterfaceComboBox.Items.Count; i++)
                    {
                        Application.DoEvents();
                        // Selecting each interface also saves it to the ini file and lets
                        // findnewDevices read its text from the combo box.
                        NetInterfaceComboBox.SelectedIndex = i;
                        findnewDevices(NetInterfaceComboBox.Text);
                    }
                    NetInterfaceComboBox.SelectedIndex = -1;
                }
                add2Log("Searching End:");

                Application.DoEvents();


            }
            catch (Exception ex)
            {
                add2Log("AddHilscherDevices Exception: " + ex.ToString());
            }
        }
        /// <summary>
        /// Reads a detailed FTP listing and returns each line's name (last token) and attributes
        /// (first token). Any failure returns false; lines read before the failure stay in the
        /// lists.
        /// </summary>
        public static bool ListDirectory(string dirName, out List<string> fnames, out List<string> attribs)
        {
            bool bRes = false;
            fnames = new List<string>();
            attribs = new List<string>();

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(dirName);
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            request.Credentials = credential;
            try
            {
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // the name, spaces and all, is the ninth field of a listing line
                        string[] tokens = line.Split(new char[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
                        fnames.Add(tokens[tokens.Length - 1]);
                        attribs.Add(tokens[0]);
                    }
                }
                bRes = true;
            }
            catch
            {
                bRes = false;
            }


            return bRes;
        }


        /// <summary>
        /// Downloads an FTP file into the process's current directory, named after the last part of
        /// its URL. It returns false only on a WebException.
        /// </summary>
        public static bool ReadftpFile(string ftpFname)
        {
            bool bRes = true;
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpFname);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.Credentials = credential;
            request.KeepAlive = true;
            try
            {
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    Stream responseStream = response.GetResponseStream();

                    using (FileStream fs = new FileStream(Path.GetFileName(ftpFname), FileMode.Create))
                    {
                        int bufferSize = 2096;
                        int readCount;
                        byte[] buffer = new byte[bufferSize];

                        readCount = responseStream.Read(buffer, 0, bufferSize);
                        while (readCount > 0)
                        {
                            fs.Write(buffer, 0, readCount);
                            readCount = responseStream.Read(buffer, 0, bufferSize);
                        }
                    }
                }
                bRes = true;
            }
            catch (WebException)
            {
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Returns the whole remote file as a string, or null when the FTP request fails with a
        /// WebException. Callers use the null to fall back to the second portal directory.
        /// </summary>
        public static string DownloadStringFile(string fname)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(fname);
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.UseBinary = true;
                request.Credentials = new NetworkCredential(UserId, Password);
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string reString = reader.ReadToEnd();
                    return reString;
                }
            }
            catch (WebException)
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Locks the form for the duration of a search and resets both progress bars and the
        /// upgrade button before calling AddHilscherDevices. Afterwards it re-enables the form and
        /// the search and upgrade buttons. The upgrade button stays hidden until a recognised
        /// device is selected.
        /// </summary>
        private void searchHilscherDevices()
        {
            try
            {
                addStatus("Scanning for devices");
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                btnSearch.Enabled = false;
                btnUpdateFiles.Enabled = false;
                this.Enabled = false;
                btnUpdateFiles.Visible = false;
                pbUpgrading.Visible = false;
                pbUpgrading.Value = pbUpgrading.Minimum;
                pbVerifing.Visible = false;
                pbVerifing.Value = pbVerifing.Minimum;
                AddHilscherDevices();
                
                this.Enabled = true;
                btnSearch.Enabled = true;
                btnUpdateFiles.Enabled = true;
                this.Cursor = System.Windows.Forms.Cursors.Default;
                addStatus("Scanning End");
                
            }
            catch(Exception)
            {
             
            }
        }

        /// <summary>
        /// Shows or hides the upgrade, verify, browser and IP controls for the clicked grid row.
        /// Nothing changes until a row has been clicked (gridRow -1). The device images and serial
        /// labels can only become visible when the row's device name column contains BRIDEVIK-COM.
        /// </summary>
        private void EnabledDisableDevice(bool Enabled)
        {
            if (gridRow == -1)
                return;
            // The row check guards against a gridRow left over from a longer list after a new
            // search shrinks the grid.
            if (gridRow < dataGridView1.RowCount && dataGridView1.Rows[gridRow].Cells[2].Value.ToString().Contains(sBridevikString))
            {              
                pbIPMCOM.Visible = Enabled;
                pbIPMBASE.Visible = Enabled;
                lblBridevikBaseSn.Visible = Enabled;
                lblBridevikComSn.Visible = Enabled;
            }
            else
            {
                pbIPMCOM.Visible = false;
                pbIPMBASE.Visible = false;
                lblBridevikBaseSn.Visible = false;
                lblBridevikComSn.Visible = false;
            }

            // These controls follow the flag for any device type, so Force Upgrading can show the
            // upgrade button for an Unknown row.
            btnUpdateFiles.Visible = Enabled;
            pbUpgrading.Visible = Enabled;
            pbVerifing.Visible = Enabled;
            lblVerifying.Visible = Enabled;
            lblUpgrading.Visible = Enabled;
            btnBrowser.Visible = Enabled;
            btnChangeIP.Visible = Enabled;
            ipAddressControl1.Visible = Enabled;
            panel2.Visible = Enabled;
            panel3.Visible = Enabled;

        }
        #region "Events"
        private void btnSearch_Click(object sender, EventArgs e)
        {

            try
            {
                btnSearch.Enabled = false;
                // A fresh transaction id for each search run.
                transXid = (uint)random.Next();

                searchHilscherDevices();

                addStatus("");
            }
            catch
            {
                this.Enabled = true;
                this.Cursor = System.Windows.Forms.Cursors.Default;
                addStatus("");

            }
        }

        private string getEthernetCardIP(string str)
        {
            if (str != null)
            {
                string[] strs = str.Split(new char[] { ',' });
                if (strs.Length >= 2)
                    return strs[1].Trim();
                else
                    return "";
            }
            return "";
        }
        /// <summary>
        /// Reads the selected list entry into selectedDevice and, for recognised devices, refreshes
        /// its data over HTTP and FTP before showing the device controls.
        /// </summary>
        private void lbDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedDevice.clearAll();
            if (lbDevices.Text.Length == 0)
                return;
            string[] strs = lbDevices.Text.Split(new char[] { ' ' });
            // Entries of the eight-field shape built by findnewDevices stop here, so when
            // fillTheGrid moves the selection the handler only clears selectedDevice. Texts with
            // at least eleven pieces reach the field reads below.
            if (strs.Length < 11)
                return;
            selectedDevice.BoardInfo.NetInterfaceAddressStr = getEthernetCardIP(NetInterfaceComboBox.Text);


            selectedDevice.BoardInfo.HilscherIPAddressStr = strs[9];
            selectedDevice.BoardInfo.SerialNumber = Convert.ToUInt32(strs[11]);
            selectedDevice.BoardInfo.DeviceType = Convert.ToUInt32(strs[13]);

            if (lbDevices.Text.Contains(sBridevikString))
            {
                if (updateDataMemory(selectedDevice.BoardInfo.HilscherIPAddressStr) == true)
                {
                    EnabledDisableDevice(true);
                    ipAddressControl1.Text = selectedDevice.BoardInfo.HilscherIPAddressStr;
                    lblBridevikComSn.Text = selectedDevice.BridevikComSn.ToString();
                    lblBridevikBaseSn.Text =selectedDevice.BridevikBaseSn.ToString();
                }
                else
                {
                    EnabledDisableDevice(false);                  
                }
            }
            else
            {
                EnabledDisableDevice(false);
            }


           
            ipAddressControl1.Text = selectedDevice.BoardInfo.HilscherIPAddressStr;
        }

        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Shows the IP address held in the given board info after an IP change.
        /// </summary>
        private void showBoardInfo(FtpUdp.FtpBoardInfo BoardInfo)
        {
            MessageBox.Show("New IP Address: " + BoardInfo.HilscherIPAddressStr, "Device Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Asks for confirmation and sends the new address to the device through
        /// FtpUdp.setIPAddressRequest. It returns false when the address is unchanged or the user
        /// does not answer Yes. The caller passes selectedDevice.BoardInfo by reference, so the
        /// reply replaces the selected device's board info.
        /// </summary>
        private bool changeIPAddress(ref FtpUdp.FtpBoardInfo BoardInfo, String sIPAddr)
        {
            string sSn = "";
            if (selectedDevice.BRIDEVIK_COM_Sn != "0")
                sSn = "Device Serial No: " + selectedDevice.BRIDEVIK_COM_Sn;
            if (ipAddressControl1.Text == BoardInfo.HilscherIPAddressStr)
            {
                MessageBox.Show("You are trying to change an IP Address to the same IP address",
                    "Same IP Address", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if ( MessageBox.Show("Are you sure you want to change the IP Address of this device\n" +
               "from   "+ BoardInfo.HilscherIPAddressStr + "   to   " + ipAddressControl1.Text + "?",
                              "Comfirm change of IP Address",
                              MessageBoxButtons.YesNoCancel,
                              MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return false;
            }

            addStatus("Changing IP Address IP from " + selectedDevice.BoardInfo.sIPAddr + " to " + ipAddressControl1.Text);

            // The request goes out through the interface address recorded when the row was
            // selected, identifying the device by serial number and type.
            BoardInfo = FtpUdp.setIPAddressRequest(BoardInfo.NetInterfaceAddressStr, BoardInfo.SerialNumber, BoardInfo.DeviceType, ipAddressControl1.Text);
            // Because BoardInfo aliases selectedDevice.BoardInfo, this shows the address from the
            // device's reply.
            showBoardInfo(selectedDevice.BoardInfo);
            addStatus("");
            return true;
        }

        private void ChangingIPAddress()
        {
        }
        /// <summary>
        /// Checks the typed address, changes it on the device, rescans the network and selects the
        /// first list entry that contains the typed address.
        /// </summary>
        private void btnChangeIP_Click(object sender, EventArgs e)
        {
            // This holds the address typed into the control, which is the address being requested.
            string oldIP = ipAddressControl1.Text;
            if (ipAddressControl1.Text == selectedDevice.BoardInfo.HilscherIPAddressStr)
            {
                MessageBox.Show("The new IP Address is the same as the current IP Address. No changes made.",
                            "Changing IP Address", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ipAddressControl1.Select();
                ipAddressControl1.Focus();
                return;
            }

            // The message treats a mismatch in the first two octets with the interface address as
            // a warning; only Yes continues.
            if (!MyFunctions.checkSameBeginingOfIPAddres(ipAddressControl1.Text, selectedDevice.BoardInfo.NetInterfaceAddressStr))
            {
                if (MessageBox.Show("The first two octets of the new IP Address do not match your current subnet network.\n" +
                    "Continue anyway?", "Confirm changing the IP Address", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                         != DialogResult.Yes)
                {
                    return;
                }
            }

            if (changeIPAddress(ref selectedDevice.BoardInfo, ipAddressControl1.Text))
            {
                add2Log("ChangingIPAddress IP from " + selectedDevice.BoardInfo.sIPAddr + " to " + ipAddressControl1.Text);
                // The full rescan rebuilds the list and grid, so the device reappears under its
                // new address if it answers.
                searchHilscherDevices();

                for (int i = 0; i < lbDevices.Items.Count; i++)
                {
                    lbDevices.SelectedIndex = i;
                    if (lbDevices.Text.Contains(oldIP))
                    {
                        return;
                    }

                }
            }
            return;
        }

        private void frmFtpUpgrade_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Debug-only: lists the SYSVOLUME portal directory of the selected device through myFtp
        /// and writes each returned name to the log.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            myFtp ftp = new myFtp("ftp://" + selectedDevice.BoardInfo.HilscherIPAddressStr, "admin", "admin");


            string[] files = ftp.directoryListSimple(WS_MainDirectory);

            for (int i = 0; i < files.Count(); i++)
            {
                add2Log(files[i]);
                Application.DoEvents();
            }

        }

        private void btnUpdateNet_Click(object sender, EventArgs e)
        {
            updateNetworkInterfaces();
        }

        /// <summary>
        /// Opens the selected device's portal in the default browser, using the address currently
        /// in the IP control.
        /// </summary>
        private void btnBrowser_Click(object sender, EventArgs e)
        {
            try
            {
                string address = "http://" + ipAddressControl1.Text;
                System.Diagnostics.Process.Start(address);
                add2Log("Open Service Portal Browser with \"" + address + "\"", ADD_TO_MON_TYPE.PASSED);
            }
            catch (Exception ex)
            {
                add2Log(ex.ToString(), ADD_TO_MON_TYPE.FAILED);
            }
        }

        /// <summary>
        /// Saves the chosen interface text to the ini file, so updateNetworkInterfaces can reselect
        /// it on the next start or refresh.
        /// </summary>
        private void NetInterfaceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            MyFunctions.iniSave("NetworkInterface", "OUT", NetInterfaceComboBox.Text);
            enableDisableBottuns();
        }

        /// <summary>
        /// The search button is enabled only while an interface is selected; with no selection the
        /// device controls are hidden as well.
        /// </summary>
        private void enableDisableBottuns()
        {

            if (NetInterfaceComboBox.SelectedIndex >= 0)
            {
                btnSearch.Enabled = true;

                return;
            }
            else
            {
                EnabledDisableDevice(false);
                btnSearch.Enabled = false;
            }

        }
        /// <summary>
        /// Returns the address part of a "name , address" interface entry, or an empty string
        /// unless the text has exactly one comma.
        /// </summary>
        private string getIPFromNetInterface(string s)
        {
            string[] str = s.Split(new char[] { ',' });
            if (str.Length != 2)
                return "";
            return str[1].Trim();


        }


        /// <summary>
        /// Parses the comma-separated numbers after the first '[' of a register reply. It returns
        /// them as hex byte pairs, low byte first, and also stores those bytes into myByte from
        /// starFrom. For "[258,1]" WORDS becomes {258, 1}, myByte gets 2, 1, 1, 0 and the result is
        /// "02 01 01 00 ".
        /// </summary>
        private string ConvertWebDataToNumber(string str, ref ushort[] WORDS, ref byte[] myByte, ushort starFrom)
        {
            try
            {
                string retStr = "";
                if (str.Length > 0)
                {
                    string[] StrSplit = str.Split(new char[] { '[' });
                    if (StrSplit.Length >= 1)
                    {
                        string[] values = StrSplit[1].Split(new char[] { ',' });
                        // Brackets and braces are trimmed only from the last value, which ends the
                        // list.
                        values[values.Length - 1] = values[values.Length - 1].TrimEnd(new char[] { '}' });
                        values[values.Length - 1] = values[values.Length - 1].TrimEnd(new char[] { ']' });

                        WORDS = new ushort[values.Length];

                        for (int i = 0; i < values.Length; i++)
                        {
                            WORDS[i] = Convert.ToUInt16(values[i]);
                            retStr += (WORDS[i] & 0xFF).ToString("X2");
                            retStr += " ";
                            retStr += (WORDS[i] >> 8).ToString("X2");
                            retStr += " ";
                            // Each word takes two bytes, so the buffer must hold at least starFrom
                            // + 2 × count bytes; overrunning it throws into the catch below.
                            myByte[starFrom + (i * 2)] = (byte)(WORDS[i] & 0xFF);
                            myByte[starFrom + (i * 2) + 1] = (byte)(WORDS[i] >> 8);
                        }
                    }
                }
                return retStr;
            }
            catch
            {
                // Text without '[' also ends here. updateDataMemory then fails to read this text
                // as hex and returns false.
                return "Error in ConvertWebDataToNumber function";
            }
        }

        /// <summary>
        /// Refreshes selectedDevice from the device at IPADDR: the protocol class from one
        /// register, further data from four more registers, and the portal version text over FTP.
        /// It returns false before any network call when the device is on another network than the
        /// chosen interface. Any exception also returns false.
        /// </summary>
        private bool updateDataMemory(String IPADDR)
        {
            try
            {
                if (!(checkIPs(IPADDR, getEthernetCardIP(NetInterfaceComboBox.Text))))
                    return false;


                using (var webClient = new System.Net.WebClient())
                {
                    // The first HTTP request returns a bracketed list of register values;
                    // ConvertWebDataToNumber turns it into hex byte pairs.
                    string str = webClient.DownloadString("http://" + IPADDR + "/regview?startAddr=59&regCount=1");
                    //Protocol test
                    str = ConvertWebDataToNumber(str, ref Words0, ref rb, 0);
                    // The first two hex digits are the low byte of the first register. "02 01 ..."
                    // gives protocol class 2.
                    selectedDevice.ProtocolClassNumber = Convert.ToInt16(str.Substring(0, 2), 16);
                    str = webClient.DownloadString("http://" + IPADDR + "/regview?startAddr=2052&regCount=4");
                    // The reply text for the four registers is parsed by
                    // HilscherDevice.updateDataMemory.
                    selectedDevice.updateDataMemory(str);
                    string ftpAddress = "ftp://" + IPADDR;
                    // The version file is looked up with the same two-directory fallback as
                    // findnewDevices; upgradWEBServerFile later compares this text with the local
                    // version.
                    string webVersionHome = DownloadStringFile(ftpAddress + WS_MainDirectory + WS_VersionFile);
                    if (webVersionHome == null)
                    {
                        webVersionHome = DownloadStringFile(ftpAddress + WS_MainDirectory_Without_SyVolume + WS_VersionFile);
                        if (webVersionHome == null)
                            webVersionHome = "";
                    }
                    selectedDevice.WEB_Version_STR = webVersionHome;
                }

                return true;
            }
            catch
            {
                return false;
            }

        }

        private void Copy(object sender, EventArgs e)
        {
        }
        private void enableChangingIPToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Left or right clicks select the clicked row alone and load that device. A right click
        /// selects it before the context menu acts on it. The menu items are enabled from the
        /// selection count before this click changes it.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                int nSelectedCells = this.dataGridView1.SelectedCells.Count;
                changingIPAddressToolStripMenuItem.Enabled = nSelectedCells > 0;
                forceUpgradingToolStripMenuItem.Enabled = nSelectedCells > 0;

                if ((e.Button == System.Windows.Forms.MouseButtons.Right) || (e.Button == System.Windows.Forms.MouseButtons.Left))
                {
                    dataGridView1.ClearSelection();
                    // A click on a column header has RowIndex -1; the indexing throws and the
                    // empty catch ignores the click.
                    dataGridView1.Rows[e.RowIndex].Selected = true;
                    Application.DoEvents();

                    gridRow = e.RowIndex;
                    selectDevice(gridRow);
                    return;

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Fills selectedDevice from the grid row's cells, looked up through GridColom. For rows
        /// naming BRIDEVIK-COM it reads the device data again and shows the device controls, hiding
        /// them if that read fails. Any error is logged instead of reaching the mouse handler.
        /// </summary>
        private void selectDevice(int selectedRow)
        {
            try
            {

                selectedDevice.clearAll();
                selectedDevice.BoardInfo.NetInterfaceAddressStr = getEthernetCardIP(NetInterfaceComboBox.Text);
                selectedDevice.BoardInfo.sMACAddress = dataGridView1.Rows[selectedRow].Cells[(int)GridColom.grdMAC_Col].Value.ToString();
                selectedDevice.BoardInfo.HilscherIPAddressStr = dataGridView1.Rows[selectedRow].Cells[(int)GridColom.grdIP_Col].Value.ToString();
                selectedDevice.BoardInfo.sIPAddr = dataGridView1.Rows[selectedRow].Cells[(int)GridColom.grdIP_Col].Value.ToString();
                // The serial number and device type come from the last two columns, which hold the
                // identify reply values for both recognised and Unknown rows, so the numeric
                // conversion has digits to read.
                selectedDevice.BoardInfo.SerialNumber = Convert.ToUInt32(dataGridView1.Rows[selectedRow].Cells[(int)GridColom.grdHilDSN_Col].Value.ToString());
                selectedDevice.BoardInfo.DeviceType = Convert.ToUInt32(dataGridView1.Rows[selectedRow].Cells[(int)GridColom.grdHilDType_Col].Value.ToString());
                // The device name column holds either BRIDEVIK-COM or Unknown; upgradWEBServerFile
                // checks it against the Unknown text to choose its warning.
                selectedDevice.DeviceName = dataGridView1.Rows[selectedRow].Cells[(int)GridColom.grdDeviceNameN_Col].Value.ToString();

                if (dataGridView1.Rows[selectedRow].Cells[2].Value.ToString().Contains(sBridevikString))
                {

                    if (updateDataMemory(selectedDevice.BoardInfo.HilscherIPAddressStr) == true)
                    {
                        EnabledDisableDevice(true);
                        ipAddressControl1.Text = selectedDevice.BoardInfo.HilscherIPAddressStr;
                        lblBridevikComSn.Text = selectedDevice.BridevikComSn.ToString();
                        lblBridevikBaseSn.Text = selectedDevice.BridevikBaseSn.ToString();
                    }
                    else
                    {
                        EnabledDisableDevice(false);
                    }

                }
                else
                {
                    EnabledDisableDevice(false);
                }
                // The IP control always ends up showing the row's address, even when the device
                // controls stay hidden.
                ipAddressControl1.Text = selectedDevice.BoardInfo.HilscherIPAddressStr;
            }
            catch (Exception ex)
            {
                add2Log("Exception selectDevice function " + ex.ToString(), ADD_TO_MON_TYPE.GUIDE);
            }
        }

        /// <summary>
        /// Debug-only menu action that shows the upgrade controls for the clicked row regardless of
        /// device type; it does nothing before a row has been clicked.
        /// </summary>
        private void forceUpgradingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnabledDisableDevice(true);
        }

        /// <summary>
        /// Stretches the grid to the form's width and height, keeping 25 px to the right and 100 px
        /// below. A 700 × 500 form with the grid at left 10 and top 260 gives a 665 × 140 grid.
        /// </summary>
        private void frmFtpUpgrade_Resize(object sender, EventArgs e)
        {
            dataGridView1.Width= this.Width - dataGridView1.Left - 25;
            dataGridView1.Height = this.Height - dataGridView1.Top - 100;

        }

        private void saveLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            saveTerminalLog();
        }
        /// <summary>
        /// Saves the terminal log through a file dialog. The first filter writes RTF, which keeps
        /// the entry colors; the second writes plain text.
        /// </summary>
        private void saveTerminalLog()
        {
            try
            {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = @"Save Log Into File";
            sfd.Filter = "RTF (Colored) File (*.RTF)|*.rtf|Text File(*.txt)|*.txt ";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string fileName = sfd.FileName;
                if (fileName == "")
                    return;
                try
                {
                    // The format follows the filter chosen in the dialog, not the extension typed
                    // into the file name.
                    if (sfd.FilterIndex == 1)
                        richTxtTerminal.SaveFile(fileName, RichTextBoxStreamType.RichText);
                    else
                        richTxtTerminal.SaveFile(fileName, RichTextBoxStreamType.PlainText);
                        add2Log("File \"" + fileName + "\" has been saved");
                        MessageBox.Show("File \"" + fileName + "\" has been saved");
                    }
                catch (Exception ex)
                {
                    MessageBox.Show("File \"" + fileName + "\" has not been saved: " + ex.Message);
                }
            }
            }catch(Exception ex)
            {
                add2Log("Exception selectDevice function " + ex.ToString(), ADD_TO_MON_TYPE.GUIDE);
            }
        }

        /// <summary>
        /// Shows the IP editing and browser controls for the selected row and explains the address
        /// rule before focusing the address field.
        /// </summary>
        private void changingIPAddressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnChangeIP.Visible = true;
            btnBrowser.Visible = true;
            panel2.Visible = true;
            panel3.Visible = true;
            ipAddressControl1.Visible = true;
            MessageBox.Show("Change the IP Address and click on the \"Change\" button.\n" +
                "It is recommended that the first two octets of the new IP Address should match the first two octets of the "+
                            " subnet network", "Changing IP Address", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            ipAddressControl1.Select();
            ipAddressControl1.Focus();

        }

        /// <summary>
        /// When the address text is exactly "25", it is replaced with 25 in all four octets. The
        /// replacement raises TextChanged again, but the new text no longer equals "25", so it
        /// stops there.
        /// </summary>
        private void ipAddressControl1_TextChanged(object sender, EventArgs e)
        {
            if (ipAddressControl1.Text == "25")
            {
                ipAddressControl1.Text = "25.25.25.25";
            }
        }

        /// <summary>
        /// Copies the whole terminal log as plain text; clipboard errors are ignored.
        /// </summary>
        private void copyLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (richTxtTerminal.Text != null)
                    Clipboard.SetText(richTxtTerminal.Text);
            }
            catch { }

        }

        /// <summary>
        /// Shows the product name and version in both the status bar and a message box.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addStatus(Application.ProductName + " Version: " + Application.ProductVersion);
            MessageBox.Show(Application.ProductName + " Version: " + Application.ProductVersion,
                "About " + Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Opens Explorer at the path returned by MyFunctions.iniPath, where the ini settings used
        /// above are kept.
        /// </summary>
        private void openApplicationLoccationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string inFilePath = MyFunctions.iniPath();
            System.Diagnostics.Process.Start("explorer.exe", inFilePath);
        }

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
    }
}
