using System;
using System.Net;
using System.IO;
using System.Net.NetworkInformation;
using System.Collections.Generic;


public static class Ftp
{
    /// <summary>
    /// Read on every call to build the request URL; while it is null, each method except DeleteFile
    /// throws NullReferenceException to its caller.
    /// </summary>
    public static IPAddress remoteIP;
    public const string remoteRoot = "/SYSVOLUME\\";
    public const string firmwareDir = "/SYSVOLUME\\PORT_0\\";
    /// <summary>
    /// Sent with every request; it is a public static field, so replacing it changes the login for
    /// all later calls.
    /// </summary>
    public static NetworkCredential credential = new NetworkCredential("admin", "admin");
    /// <summary>
    /// Raised by myFtpWriteCallback each time an upload's asynchronous write completes.
    /// </summary>
    private static int numFilesUploaded = 0;

    // Get the list of Files and folders in the specified directory
    //
    public static bool ListDirectory(string dirName, out List<string> fnames, out List<string> attribs)
    {
        bool bGoodFlag = false;
        fnames = new List<string>();
        attribs = new List<string>();
        // Built outside the try, so a null remoteIP or a malformed path reaches the caller instead
        // of returning false.
        FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + remoteIP.ToString() + "/" + dirName);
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
                    // With at most nine tokens, the last one keeps the rest of the line, so names
                    // containing spaces stay whole. A line with fewer fields still yields its last
                    // token as the name.
                    fnames.Add(tokens[tokens.Length - 1]);
                    // The first token of each listing line is the permission string, for example
                    // one starting with "d" for a directory.
                    attribs.Add(tokens[0]);
                }
            }
            // Set only after the whole listing has been read. The catch takes every exception,
            // including one from a blank line with no tokens. The lists are still handed back with
            // whatever was added before the failure.
            bGoodFlag = true;
        }
        catch
        {
            bGoodFlag = false;
        }
        return bGoodFlag;
    }

    // upload file
    //
    public static bool UploadFile( string localFName, string remoteFName)
    {
        bool bGoodFlag = true;
        FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + remoteIP.ToString() + "/" + remoteFName);
        request.Method = WebRequestMethods.Ftp.UploadFile;
        request.KeepAlive = true;
        request.Credentials = credential;
        Byte[] b;

        // Copy the contents of the file to the request stream.
        using (Stream stream = new FileStream(localFName, FileMode.Open, FileAccess.Read))
        {
            // The whole local file is held in memory. Opening it happens outside the try, so a
            // missing file throws to the caller rather than returning false.
            b = new Byte[stream.Length];
            int len = (int)stream.Length;
            int offset = 0;
            while (len > 0)
            {
                // Read may return fewer bytes than asked, so offset and len advance until the file
                // is consumed or Read returns 0.
                int itemsRead = stream.Read(b, offset, len);
                if (itemsRead == 0)
                    break;

                offset += itemsRead;
                len -= itemsRead;
            }
            len = b.Length;
        }
        // Must be set before GetRequestStream, which opens the data transfer.
        request.ContentLength = b.Length;


        try
        {
            // Closing the request stream ends the upload. GetResponse then collects the server's
            // final reply, and an error reply there raises WebException, which yields false. Only
            // WebException is caught.
            using (Stream reqStream = request.GetRequestStream())
            {


                // Begin asynchronous write
                try
                {

                    // To ensure the operation succeeds, wait for the async operation to complete
                    IAsyncResult resultWrite = reqStream.BeginWrite(b, 0, b.Length, new AsyncCallback(myFtpWriteCallback), null);
                    // Blocks until the write completes. EndWrite then rethrows any error from the
                    // write.
                    resultWrite.AsyncWaitHandle.WaitOne();
                    reqStream.EndWrite(resultWrite);
                    bGoodFlag = true;
                }
                catch (WebException exAW)
                {
                    bGoodFlag = false;
                }
            }


            // open request for the response so we can check the response success state
            // This is actually what closes out the async request.
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            { }
        }
        catch (WebException exW)
        {
            bGoodFlag = false;
        }

        return bGoodFlag;
    }
    /// <summary>
    /// Runs when the asynchronous write finishes and only counts completed writes.
    /// </summary>
    public static void myFtpWriteCallback(IAsyncResult ar)
    {
        try
        {
            ++numFilesUploaded;
        }
        catch (Exception e)
        {
        }
    }


    // download file
    //
    public static bool DownloadFile(string fname)
    {
        bool bGoodFlag = true;
        FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + remoteIP.ToString() + "/" + fname);
        request.Method = WebRequestMethods.Ftp.DownloadFile;
        request.Credentials = credential;
        request.KeepAlive = true;
        try
        {
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                // The result is written to the current working directory under the last path
                // component of fname. FileMode.Create overwrites an existing file of that name.
                Stream responseStream = response.GetResponseStream();

                // The following streams save the downloaded file to the current directory
                // but the filename is extracted from the full path name of the file.
                using (FileStream writeStream = new FileStream(System.IO.Path.GetFileName(fname), FileMode.Create))
                {
                    int Length = 2096;
                    Byte[] buffer = new Byte[Length];
                    int bytesRead = responseStream.Read(buffer, 0, Length);
                    // Copies in chunks of up to 2096 bytes until Read returns 0 at the end of the
                    // stream. A local file error is not a WebException and propagates.
                    while (bytesRead > 0)
                    {
                        writeStream.Write(buffer, 0, bytesRead);
                        bytesRead = responseStream.Read(buffer, 0, Length);
                    }
                }
            }
            bGoodFlag = true;
        }
        catch (WebException ex)
        {
            bGoodFlag = false;
        }
        return bGoodFlag;
    }

    // Create a Directory
    //
    public static bool MakeDirectory(string dirName)
    {
        bool bGoodFlag = false;
        FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + remoteIP.ToString() + "/" + dirName);
        request.Method = WebRequestMethods.Ftp.MakeDirectory;
        request.Credentials = credential;
        try
        {
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            response.Close();
            bGoodFlag = true;
        }
        catch(WebException ex)
        {
            if (ex.Response != null)
            {
                int response = Convert.ToInt32(((FtpWebResponse)ex.Response).StatusCode);
                // A reply code of 521 is counted as success. Any other code, or a null Response,
                // leaves false.
                if (response == 521)
                    bGoodFlag = true;
            }
            else
            {
                Console.WriteLine("FTP.MakeDirectory threw exception with null Response opbject");
            }
        }
        return bGoodFlag;
    }
    public static bool DeleteFile(string fname)
    {
        bool bGoodFlag = false;
        try
        {
            // Unlike the other methods, the request is created inside the try, so even a null
            // remoteIP returns false.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + remoteIP.ToString() + "/" + fname);
            request.Method = WebRequestMethods.Ftp.DeleteFile;
            request.Credentials = credential;
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            response.Close();
            bGoodFlag = true;
        }
        catch
        {
            bGoodFlag = false;
        }
        return bGoodFlag;
    }
}
