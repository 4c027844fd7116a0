using System;
using System.Text;
using System.Threading;

using System.Net;
using System.IO;
using System.Windows.Forms;


namespace Basics
{
    /// <summary>
    /// Downloads url as text on a worker thread and raises OnFinished when done, whether or not the
    /// download succeeded.
    /// </summary>
    public class WebQuery
    {
        private EventHandler finished = null;


        /// <summary>
        /// WebRequestor need an url.
        /// </summary>
        public String url = "";

        /// <summary>
        /// We expect the data in html/text format.
        /// </summary>
        public string data = "";

        /// <summary>
        /// A worker thread to get the html string from the web.
        /// </summary>
        public Thread workerThread = new Thread(new ThreadStart(fun));

        /// <summary>
        /// Creates an instance of the WebQuery class
        /// </summary>
        public WebQuery()
        {
            data = "";
        }


        public static  void fun()
        { 
        }

        /// <summary>
        /// 生成完成
        /// </summary>
        public event EventHandler OnFinished
        {
            add
            {
                finished+=(value);
            }
            remove
            {
                finished-=(value);
            }
        }

        /// <summary>
        /// Actually query it from the internet
        /// </summary>
        /// <param name="sender"></param>
        public void Start(Object sender)
        {
            // Any failure still raises OnFinished with data left empty, so listeners must check
            // data themselves.
            try
            {
                data = "";
                int num = 0;

                // At most two attempts. Only a WebException leads to a retry; other exceptions go
                // to the outer catch.
                do
                {
                    try
                    {
                        WebRequest objRequest = System.Net.HttpWebRequest.Create(url);


                        WebResponse objResponse = objRequest.GetResponse();
                        Stream receiveStream = objResponse.GetResponseStream();
                        // Decodes with the system's default code page, whatever charset the server
                        // declares.
                        StreamReader sr = new StreamReader(receiveStream, Encoding.Default);


                        data = sr.ReadToEnd();

                        break;

                    }

                    catch (WebException)
                    {
                        num++;
                    }
                }
                while (num < 2);

                if (num == 2)
                {
                    Cursor.Current = Cursors.Default;

                    if (finished != null)
                    {
                        System.EventArgs args = new System.EventArgs();
                        finished(this, args);
                    }

                    return;
                }

                // Handlers run on the worker thread, so UI work in them must be marshalled back to
                // the UI thread.
                if (finished != null)
                {
                    System.EventArgs args = new System.EventArgs();
                    finished(this, args);
                }
            }
            catch (System.Exception)
            {
                // On any failure, an exception thrown by the handler included, data is empty.
                data = "";
                if (finished != null)
                {
                    System.EventArgs args = new System.EventArgs();
                    finished(this, args);
                }
            }

        }

        /// <summary>
        /// Wraps around to re-create the thread object
        /// </summary>
        public void StartDownload()
        {
            // A Thread can be started only once, so each download needs a new one.
            workerThread = new Thread(new ParameterizedThreadStart(Start));
            workerThread.Start();
        }
    }
}
