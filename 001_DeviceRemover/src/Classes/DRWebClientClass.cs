using System;
using System.ComponentModel;
using System.Net;
using System.Threading;
using DeviceRemover.Forms;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Web client of the download queue. It keeps what the completion handlers report on: the
    /// address of the current download, the bytes received, the server's HTTP response, the
    /// progress window the messages go to and the wait handle that releases the queue thread.
    /// </summary>
    internal class DRWebClientClass : WebClient
    {
        /// <summary>
        /// The progress window that receives the download messages.
        /// </summary>
        public DRProgressStatusMessagesForm ProgressMessagesForm { get; set; }

        /// <summary>
        /// The wait handle the queue thread waits on until the current download has completed.
        /// </summary>
        public EventWaitHandle SynchronizationObject { get; set; }

        /// <summary>
        /// The address of the current (or last) download.
        /// </summary>
        public Uri Uri { get; private set; }

        /// <summary>
        /// The bytes received for the current (or last) download.
        /// </summary>
        public long TotalBytesDownloaded { get; private set; }

        /// <summary>
        /// The HTTP response of the current (or last) download; null when the address is not an
        /// HTTP address or no response has arrived.
        /// </summary>
        public HttpWebResponse HttpWebResponseInternal { get; private set; }

        /// <summary>
        /// Every request starts a new download: the address is recorded and the previous response
        /// and byte count are cleared.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            Uri = address;
            TotalBytesDownloaded = 0;
            HttpWebResponseInternal = null;

            return base.GetWebRequest(address);
        }

        /// <summary>
        /// Keeps the HTTP response of an asynchronous download, so its status can be reported when
        /// the download has completed.
        /// </summary>
        protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
        {
            WebResponse response = base.GetWebResponse(request, result);
            HttpWebResponseInternal = response as HttpWebResponse;

            return response;
        }

        /// <summary>
        /// Keeps the HTTP response of a synchronous download.
        /// </summary>
        protected override WebResponse GetWebResponse(WebRequest request)
        {
            WebResponse response = base.GetWebResponse(request);
            HttpWebResponseInternal = response as HttpWebResponse;

            return response;
        }

        /// <summary>
        /// Counts the bytes received before the progress handlers run.
        /// </summary>
        protected override void OnDownloadProgressChanged(DownloadProgressChangedEventArgs e)
        {
            TotalBytesDownloaded = e.BytesReceived;

            base.OnDownloadProgressChanged(e);
        }
    }
}
