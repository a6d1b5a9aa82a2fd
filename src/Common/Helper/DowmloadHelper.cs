using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace CYSAREX.Common.Helper
{
    public class DowmloadHelper
    {
        /// <summary>
        /// Returns the path of a local copy of url in the temp folder, downloading it only when
        /// that copy is not there yet. An empty fileName is made from a hash of the url and its
        /// extension, so one url always maps to one file. Errors go to the caller.
        /// </summary>
        public static string GetFileFromTempPath(string url, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                using (MD5 tmpMd5 = MD5.Create())
                {
                    byte[] tmpHash = tmpMd5.ComputeHash(Encoding.UTF8.GetBytes(url));
                    fileName = BitConverter.ToString(tmpHash).Replace("-", "") + Path.GetExtension(new Uri(url).AbsolutePath);
                }
            }
            string tmpPath = Path.Combine(Path.GetTempPath(), fileName);
            if (!File.Exists(tmpPath))
            {
                using (WebClient tmpClient = new WebClient())
                {
                    tmpClient.DownloadFile(url, tmpPath);
                }
            }
            return tmpPath;
        }
    }
}
