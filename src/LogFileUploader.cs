/*
 * Packs two application log files into a zip on disk and posts that zip to a configured upload URL
 * as a multipart form. UploadZippedGRLogFiles builds the zip and a server-side file name, then
 * hands both to UploadLogFile, which can also be called on its own for any existing file. Both
 * methods log and swallow exceptions, so the only sign of failure is a false return.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Ionic.Zip;

namespace pribera
{
    internal static class LogFileUploader
    {

        public static bool UploadZippedGRLogFiles(string uploadReason, out long zipFileSize)
        {
            // Stays 0 if zipping throws, because the size is read only after a successful save.
            zipFileSize = 0;
            string registrationName = P5ProductInfoPane.GetInstance().RegistrationName;
            // Joins the registration and the reason. For example, registration "R1" and reason
            // "crash" give "R1 crash.zip", while a null or empty registration gives "Not
            // Registered crash.zip".
            string fileNameOnServer = string.Format("{0} {1}.zip", string.IsNullOrEmpty(registrationName) ? "Not Registered" : registrationName, uploadReason);
            string logFileName = "logs.zip";

            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    // These are relative paths, so the logs are looked up in the process's current
                    // directory and logs.zip is written there too. A missing file makes AddFile or
                    // Save throw, which also skips the size read.
                    string[] filesToZip = new string[] { "pribera.log", "pribera5.log" };
                    foreach (string file in filesToZip)
                    {
                        zip.AddFile(file);
                    }
                    zip.Save(logFileName);
                }
                FileInfo fi = new FileInfo(logFileName);
                zipFileSize = fi.Length;
            }
            catch (Exception exp)
            {
                LogWriter.LogException("Failed to zip log files", exp);
            }

            // Runs even after a zip failure. It then posts whatever logs.zip is already on disk,
            // or fails in ReadAllBytes and returns false.
            return UploadLogFile(logFileName, fileNameOnServer);

        }

        public static bool UploadLogFile(string logFileName, string fileNameOnServer)
        {
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(Properties.Settings.Default.LogUploadUrl);
                httpWebRequest.Method = "POST";
                string boundary = "---------------------------4827543632391";
                httpWebRequest.ContentType = "multipart/form-data; boundary=" + boundary;

                // Each body delimiter is "--" followed by the header boundary, which is why the
                // delimiters here have two more dashes than the boundary string. The last
                // delimiter in messagePost ends with a further "--" to close the form.
                string toPost = string.Format("-----------------------------4827543632391\r\nContent-Disposition: form-data; name=\"file[]\"; filename=\"{0}\"\r\nContent-Type: text/plain\r\n\r\n", fileNameOnServer);

                string messagePost = "\r\n-----------------------------4827543632391\r\nContent-Disposition: form-data; name=\"file_subject[]\"\r\n\r\nSubject\r\n-----------------------------4827543632391\r\nContent-Disposition: form-data; name=\"MAX_FILE_SIZE\"\r\n\r\n100000000\r\n-----------------------------4827543632391\r\nContent-Disposition: form-data; name=\"actiontype\"\r\n\r\nadd\r\n-----------------------------4827543632391--";




                byte[] pre = Encoding.UTF8.GetBytes(toPost);

                byte[] file = File.ReadAllBytes(logFileName);

                byte[] post = Encoding.UTF8.GetBytes(messagePost);

                // The request body has to be closed before GetResponse sends the request, and
                // it is closed also when a write fails.
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(pre, 0, pre.Length);

                    stream.Write(file, 0, file.Length);

                    stream.Write(post, 0, post.Length);
                }
                using (WebResponse response = httpWebRequest.GetResponse())
                {

                    using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        string responseMessage = sr.ReadToEnd();
                        // Success depends only on the response body containing the text "true"
                        // anywhere. Any other body, or any exception along the way, yields false.
                        if (responseMessage.Contains("true"))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogWriter.LogException("Failed to upload log file.", exp);
            }
            return false;
        }
    }
}
