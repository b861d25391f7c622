/*
 * Fetches one URI over HTTP with a shared cookie container. It can return the body as text,
 * optionally parsed to XHTML, or stream it into a file while raising progress, completion,
 * cancellation and error events. Both fetch paths build requests through HttpRequest and send
 * PostData as a POST body when it is set. Attempts are counted in CurrentRetryAttempt, which is
 * never reset between calls. CancelDownload and DoDownload coordinate through the cancelled and
 * finished flags under a lock on the instance.
 */
using System;
using System.Net;
using System.Xml;
using System.IO;
using System.Threading;
using Fenrorix.Util;
using Fenrorix.IO;

#pragma warning disable 0168,1591

namespace Fenrorix.Web {
    public class FenrorixWebConnection : IDisposable {

        /// <summary>
        /// Fixed target of every request that HttpRequest builds.
        /// </summary>
        private Uri uri;
        /// <summary>
        /// These flags are read and set under lock(this) by CancelDownload and by DoDownload's
        /// outcome handling. Once finished is true, CancelDownload does nothing.
        /// </summary>
        private bool cancelled = false, disposed = false, finished = false;
        /// <summary>
        /// Holds the running download's stream adapter so that CancelDownload, called from another
        /// thread, can dispose it and end a blocked read.
        /// </summary>
        private InputStreamAdapter input = null;
        /// <summary>
        /// Shared by both fetch methods and never reset. A second fetch on the same instance gets
        /// only the attempts left from MaxRetryAttempts.
        /// </summary>
        private int currentRetryAttempt = 0;
        private CookieContainer cookies;
        private string postData;
        private string contentType;
        private Uri responseUri = null;
        private int maxRetryAttempts;
        private int retryTimeout;
        private string referer;
        private long bytesDownloaded = 0;

        public event EventHandler Completed;
        public event EventHandler Updated;
        public event EventHandler Cancelled;
        public event EventHandler<Fenrorix.Util.ErrorEventArgs> Error;

        /// <summary>
        /// Starts with no POST body, 20 allowed attempts and a RetryTimeout of 600000.
        /// </summary>
        public FenrorixWebConnection(Uri uri, CookieContainer cookies) {
            this.uri = uri;
            Cookies = cookies;
            PostData = null;
            MaxRetryAttempts = 20;
            RetryTimeout = 600000;
            CurrentRetryAttempt = 0;
            BytesDownloaded = 0;
        }

        /// <summary>
        /// Setting disposed first makes a later failure in DoDownload end without raising any
        /// event.
        /// </summary>
        public void Dispose() {
            disposed = true;
            InputStreamAdapter.Dispose(input);
        }

        public CookieContainer Cookies {
            get { return cookies; }
            private set { cookies = value; }
        }

        public string PostData {
            get { return postData; }
            set { postData = value; }
        }

        public string ContentType {
            get { return contentType; }
            set { contentType = value; }
        }

        public Uri ResponseUri {
            get { return responseUri; }
            set { responseUri = value; }
        }

        public int CurrentRetryAttempt {
            get { return currentRetryAttempt; }
            private set { currentRetryAttempt = value; }
        }

        public int MaxRetryAttempts {
            get { return maxRetryAttempts; }
            set { maxRetryAttempts = value; }
        }

        public int RetryTimeout {
            get { return retryTimeout; }
            set { retryTimeout = value; }
        }

        public string Referer {
            get { return referer; }
            set { referer = value; }
        }

        /// <summary>
        /// Extra headers sent with every request of this connection.
        /// </summary>
        public WebHeaderCollection Headers { get; } = new WebHeaderCollection();

        public bool IsCancelled { get { lock (this) { return cancelled; } } }

        public long BytesDownloaded {
            get { return bytesDownloaded; }
            private set { bytesDownloaded = value; }
        }

        /// <summary>
        /// After a download has finished this is a no-op. Otherwise the read loop either sees the
        /// flag after its next read or fails on the disposed adapter, and the
        /// ObjectDisposedException handler in DoDownload treats that as a cancellation.
        /// </summary>
        public void CancelDownload() {
            lock (this) {
                if (finished) {
                    return;
                } else {
                    cancelled = true;
                    InputStreamAdapter.Dispose(input);
                }
            }
        }

        /// <summary>
        /// Returns the whole body as text and stores the responding URI in ResponseUri. The
        /// response is always closed by the using block, even when an exception is thrown.
        /// </summary>
        public string GetTextResponse() {
            HttpWebRequest request;
            HttpWebResponse response;
            int responseCode;
            Logger logger = Common.Logger;
            // The counter is compared before it is incremented. With MaxRetryAttempts 20 and a
            // fresh instance, values 0 through 19 pass, which gives 20 attempts.
            while (CurrentRetryAttempt++ < MaxRetryAttempts) {
                try {
                    request = HttpRequest();
                    if (Referer != null) {
                        request.Referer = Referer;
                    }
                    if (PostData != null) {
                        request.Method = "POST";
                        request.ContentType = ContentType;
                        using (StreamWriter sw = request.GetRequestStream().CreateTextStreamWriter()) {
                            sw.Write(PostData);
                        }
                    }
                    // The response is closed so that its connection goes back to the pool; Mono
                    // keeps it taken otherwise, and after two the next request times out.
                    using (response = (HttpWebResponse)request.GetResponse()) {
                        ResponseUri = response.ResponseUri;
                        return response.GetResponseStream().CreateTextStreamReader().ReadToEnd();
                    }
                } catch (WebException we) {
                    logger.FineDebug(we, true);
                    // Only HTTP 302 and 418 lead to another attempt. Any other WebException is
                    // rethrown to the caller, and non-WebException errors are not caught at all.
                    if ((responseCode = (int)we.GetHTTPResponseCode()) != 302 && responseCode != 418) {
                        throw;
                    }
                }
            }
            // Reached only when every remaining attempt ended with 302 or 418.
            throw new WebException(string.Format(
                "GetTextResponse() maximum retry attempts ({0}) make this state illegal.", MaxRetryAttempts));
        }

        public XmlDocument GetXhtmlResponse() {
            return ParseXhtmlResponse(GetTextResponse());
        }

        private static XmlDocument ParseXhtmlResponse(string response) {
            return Fenrorix.Misc.HtmlTidy.ParseToXhtml(response);
        }

        /// <summary>
        /// Every request gets a 30 second timeout, the shared cookie container and a copy of the
        /// extra Headers.
        /// </summary>
        private HttpWebRequest HttpRequest() {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(uri);
            request.Timeout = 30000;
            request.CookieContainer = Cookies;
            request.Headers.Add(Headers);
            return request;
        }

        /// <summary>
        /// Streams the body into the file. It reports its outcome through events rather than
        /// exceptions, so callers must subscribe to Completed, Cancelled and Error to learn the
        /// result.
        /// </summary>
        public void DoDownload(Fenrorix.IO.File file) {
            Logger logger = Common.Logger;
            while (CurrentRetryAttempt++ < MaxRetryAttempts) {
                try {
                    HttpWebRequest request = HttpRequest();
                    if (PostData != null) {
                        request.Method = "POST";
                        request.ContentType = ContentType;
                        using (StreamWriter sw = request.GetRequestStream().CreateTextStreamWriter()) {
                            sw.Write(PostData);
                        }
                    }
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    FileOutputStream t = null;
                    try {
                        System.IO.Stream s = response.GetResponseStream();
                        // A final response URI containing "error" is treated as a failed request.
                        // It goes to the WebException handler, which raises Error and tries again.
                        if (response.ResponseUri.AbsoluteUri.Contains("error")) {
                            throw new WebException();
                        }
                        input = s.Adapt();
                        t = file.GetOutputStream(FileMode.Create);
                        int numBytes;
                        long count = 0, notificationLimit = 0;
                        byte[] buffer = new byte[10240];
                        while ((numBytes = input.Read(buffer)) > 0) {
                            // The flag is checked after a read, so the chunk just read is dropped
                            // and not written.
                            if (cancelled) {
                                break;
                            }
                            t.Write(buffer, 0, numBytes);
                            count += numBytes;
                            BytesDownloaded = count;
                            // Raises Updated once more than 6 MiB have arrived since the last
                            // notice. With full 10240-byte reads, 614 reads give 6,287,360 bytes,
                            // which is not enough. The 615th read reaches 6,297,600, which exceeds
                            // 6,291,456 and fires the event.
                            if (count - notificationLimit > 6 * 1024 * 1024) {
                                OnUpdated();
                                notificationLimit = count;
                            }
                        }
                    } finally {
                        // Runs on every outcome, so the adapter, the file stream and the response
                        // are closed before any event is raised.
                        InputStreamAdapter.Dispose(input);
                        InputStreamAdapter.Dispose(t);
                        response.Close();
                    }
                    // A cancel that arrived during the transfer returns here without raising
                    // Completed or Cancelled.
                    lock (this) {
                        if (cancelled) {
                            return;
                        } else {
                            finished = true;
                        }
                    }
                    logger.FineDebug("Completed web request");
                    OnCompleted();
                    return;
                } catch (ObjectDisposedException) {
                    cancelled = true;
                    OnCancelled();
                    return;
                } catch (WebException we) {
                    OnError(we);
                } catch (Exception e) {
                    bool wasCancelled, wasDisposed;
                    // The flags are taken under the same lock CancelDownload uses, so one
                    // consistent state decides the outcome. Disposal raises nothing. A cancel
                    // raises Cancelled. Any other failure raises Error; on the last attempt it
                    // first marks the download finished, which blocks later cancels. Otherwise
                    // the loop tries again.
                    lock (this) {
                        wasCancelled = cancelled;
                        wasDisposed = disposed;
                        if (!wasCancelled && !wasDisposed && CurrentRetryAttempt >= MaxRetryAttempts) {
                            finished = true;
                        }
                    }
                    if (wasDisposed) {
                        return;
                    } else if (wasCancelled) {
                        OnCancelled();
                        return;
                    } else {
                        logger.FineDebug(e, true);
                        OnError(e);
                    }
                }
            }
        }

        /// <summary>
        /// Each On* helper invokes its event synchronously on the calling thread, and only when a
        /// handler is attached.
        /// </summary>
        private void OnCompleted() {
            if (Completed != null) {
                Completed(this, EventArgs.Empty);
            }
        }

        private void OnUpdated() {
            if (Updated != null) {
                Updated(this, EventArgs.Empty);
            }
        }

        private void OnCancelled() {
            if (Cancelled != null) {
                Cancelled(this, EventArgs.Empty);
            }
        }

        private void OnError(Exception e) {
            if (Error != null) {
                Error(this, new Fenrorix.Util.ErrorEventArgs(e));
            }
        }

    }

}

#pragma warning restore 0168,1591
