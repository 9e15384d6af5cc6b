/*
 * Lists one directory on a single FTP host through FtpWebRequest, using the credentials given to
 * the constructor.
 */
using System;
using System.IO;
using System.Net;


public class myFtp
{
    private string host;
    private NetworkCredential credential;

    // host like "ftp://10.0.0.64"
    public myFtp(string hostIP, string userName, string password)
    {
        host = hostIP;
        credential = new NetworkCredential(userName, password);
    }

    // The names in the directory (FTP NLST), an empty array when the request fails
    //
    public string[] directoryListSimple(string directory)
    {
        try
        {
            // The directory is appended after a slash without any escaping.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(host + "/" + directory);
            request.Method = WebRequestMethods.Ftp.ListDirectory;
            request.Credentials = credential;
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                // Splitting on both CRLF and LF with empty entries removed means a trailing
                // newline adds no empty name.
                return reader.ReadToEnd().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        catch (Exception)
        {
            // Any failure, such as a connection, login or missing-directory error, looks the same
            // as an empty directory.
            return new string[0];
        }
    }
}
