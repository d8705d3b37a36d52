using System;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// One job of the download queue: the address to download from, the file to write, whether an
    /// existing file is replaced, and the credentials (empty for the system credentials).
    /// </summary>
    internal class InternetDownloadPackage
    {
        public InternetDownloadPackage(string fromAddress, string toDestination, bool overwriteExistingFile, string userName, string userPassword)
        {
            FromAddress = fromAddress;
            ToDestination = toDestination;
            OverwriteExistingFile = overwriteExistingFile;
            UserName = userName;
            UserPassword = userPassword;
        }

        /// <summary>
        /// The address (URL) of the file to download.
        /// </summary>
        public string FromAddress { get; private set; }

        /// <summary>
        /// The full path of the file to write.
        /// </summary>
        public string ToDestination { get; private set; }

        /// <summary>
        /// True to delete an existing file at ToDestination before the download.
        /// </summary>
        public bool OverwriteExistingFile { get; private set; }

        /// <summary>
        /// The user name for the server; empty for the system credentials.
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// The password for the server; empty for the system credentials.
        /// </summary>
        public string UserPassword { get; private set; }
    }
}
