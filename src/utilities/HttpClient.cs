/*
 * Reads values by OID over plain HTTP through get.oid and get.oidrange, writes them through
 * set.oid, fetches arbitrary command paths and downloads images from a device addressed by IP. The
 * OID and command calls send a Basic Authorization header up front, decode replies as code page
 * 1252 and take a read value from the first <xmp> block; a write succeeds when the reply lacks the
 * word "Error". Failures become a null or false return plus a message, through an out string or an
 * optional ErrorInfo. Retry wrappers repeat the single calls with a fixed pause, and SetOid
 * formats one assignment for SetMultipleOids.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using IQFinder;
using IQFinder.Properties;
using Brush = System.Drawing.Brush;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;

namespace IQFinder.utilities
{
    /// <summary>
    /// Holds only static methods and no fields; each call creates, reads and closes its own request
    /// and response, so nothing carries over from one call to the next.
    /// </summary>
    public class HttpClient
    {
        #region public methods
        /// <summary>
        /// Fetches one OID value with get.oid and returns the trimmed text inside the first
        /// &lt;xmp&gt; block, or null on any failure; errMsg stays null whenever the &lt;xmp&gt;
        /// block was found, even if its content is empty.
        /// </summary>
        public static string GetOid(string targetIp, string oid, string username, string password, out string errMsg)
        {
            string url = string.Format("http://{0}/get.oid?{1}", targetIp, oid);

            errMsg = null;
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Credentials = new NetworkCredential(username, password);
            request.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/xaml+xml, application/vnd.ms-xpsdocument, application/x-ms-xbap, application/x-ms-application, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*";
            // Among the OID calls, this overload alone uses fixed limits of 1000 ms to get the
            // response and 2000 ms per read; the others derive theirs from
            // Settings.Default.HttpRequestTimeoutSec.
            request.Timeout = 1000; //1 sec
            request.ReadWriteTimeout = 2000; //2 sec
            request.UserAgent = "IQProdTools";
            request.Headers.Add("Accept-Language: en-us");
            request.Headers.Add("UA-CPU: x86");
            request.Headers.Add("Cache-control: no-cache");
            // Credentials alone are sent only after the server answers with a 401 challenge; this
            // header carries username:password, passed through Common.EncodeTo64, as the Basic
            // token on the very first request, so no challenge round trip is needed.
            request.Headers.Add("Authorization", string.Format("Basic {0}", Common.EncodeTo64(username + ":" + password)));
            HttpWebResponse response = null;
            StreamReader reader = null;
            string responseString = null;
            try
            {

                // GetResponse throws a WebException on connection failures, timeouts and error
                // status codes such as 401 or 404, so those paths all end in the catch blocks
                // below with responseString still null.
                using (response = (HttpWebResponse)request.GetResponse())
                {
                    // The body is decoded as code page 1252 whatever charset the response
                    // declares.
                    var encode = System.Text.Encoding.GetEncoding(1252);
                    reader = new StreamReader(response.GetResponseStream(), encode);
                    var responseText = reader.ReadToEnd();
                    // The opening tag is matched without regard to case, so <XMP> also counts; its
                    // position is counted from the start of the whole body.
                    int indx = responseText.IndexOf("<xmp>", 0, StringComparison.OrdinalIgnoreCase);
                    // Without an <xmp> tag the method returns null and reports the unexpected
                    // reply in errMsg.
                    if (indx >= 0)
                    {
                        // Splitting on "</xmp>" leaves the text before the first closing tag in
                        // resp[0], and that piece starts where the body starts, so indx still
                        // points at the opening tag inside it; the split matches the closing tag
                        // only in this exact lower case.
                        string[] resp = responseText.Split(new string[] { "</xmp>" }, StringSplitOptions.RemoveEmptyEntries);
                        // Example: for "<html><xmp> 42 </xmp></html>", indx is 6, resp[0] is
                        // "<html><xmp> 42 ", the substring from 11 is " 42 ", and Trim gives "42".
                        responseString = resp[0].Substring(indx + "<xmp>".Length).Trim();
                    }
                    else
                        errMsg = "Unexpeced response. Response to GetOid " + oid + " does not contain <xmp>.";
                }

            }
            catch (WebException ex) 
            {
                // ex.Status separates timeouts, name-resolution and connection failures from
                // protocol errors, and it goes into the message together with the URL.
                errMsg = string.Format("Get Oid ({0}) webexception: status= {1}, {2}. ", url, ex.Status, ex.Message);
            }
            catch (Exception ex) 
            {
                // Any other exception, such as one thrown while slicing an unexpected body, is
                // reported with its type name.
                errMsg = string.Format("Get Oid ({0}) error: {1}, {2}", url, ex.GetType(), ex.Message);
            }
            finally
            {
                // Runs after success and after either catch, so the response and reader are
                // released on every path, including a body that could not be parsed.
                if (response != null)
                {
                    response.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }


            // null means failure; the caller reads errMsg for the reason.
            return responseString;
        }


        /// <summary>
        /// Same request and parsing as the get.oid overload but against get.oidrange, so the reply
        /// is whatever that endpoint places in its first &lt;xmp&gt; block, returned as one trimmed
        /// string; the error texts still say "Get Oid".
        /// </summary>
        public static string GetOidRange(string targetIp, string oid, string username, string password, out string errMsg)
        {
            string url = string.Format("http://{0}/get.oidrange?{1}", targetIp, oid);

            errMsg = null;
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Credentials = new NetworkCredential(username, password);
            request.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/xaml+xml, application/vnd.ms-xpsdocument, application/x-ms-xbap, application/x-ms-application, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*";
            // Limits come from settings: with HttpRequestTimeoutSec = 5 the response must start
            // within 5000 ms and each read may take up to 10000 ms.
            request.Timeout = Settings.Default.HttpRequestTimeoutSec * 1000;
            request.ReadWriteTimeout = Settings.Default.HttpRequestTimeoutSec * 1000 * 2;
            request.UserAgent = "IQProdTools";
            request.Headers.Add("Accept-Language: en-us");
            request.Headers.Add("UA-CPU: x86");
            request.Headers.Add("Cache-control: no-cache");
            request.Headers.Add("Authorization", string.Format("Basic {0}", Common.EncodeTo64(username + ":" + password)));
            HttpWebResponse response = null;
            StreamReader reader = null;
            string responseString = null;
            try
            {

                using (response = (HttpWebResponse)request.GetResponse())
                {
                    var encode = System.Text.Encoding.GetEncoding(1252);
                    reader = new StreamReader(response.GetResponseStream(), encode);
                    var responseText = reader.ReadToEnd();
                    int indx = responseText.IndexOf("<xmp>", 0, StringComparison.OrdinalIgnoreCase);
                    if (indx >= 0)
                    {
                        string[] resp = responseText.Split(new string[] { "</xmp>" }, StringSplitOptions.RemoveEmptyEntries);
                        responseString = resp[0].Substring(indx + "<xmp>".Length).Trim();
                    }
                    else
                        errMsg = "Unexpeced response. Response to GetOid " + oid + " does not contain <xmp>.";
                }

            }
            catch (WebException ex)
            {
                errMsg = string.Format("Get Oid ({0}) webexception: status= {1}, {2}. ", url, ex.Status, ex.Message);
            }
            catch (Exception ex)
            {
                errMsg = string.Format("Get Oid ({0}) error: {1}, {2}", url, ex.GetType(), ex.Message);
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return responseString;
        }


        /// <summary>
        /// ErrorInfo variant of GetOid with the settings-based timeouts. errInfo may be null, and
        /// then failures show only as the null return. Nothing in errInfo is cleared first, so
        /// values from an earlier call stay when this one succeeds, and on a missing &lt;xmp&gt;
        /// tag only ErrMsg changes while Exception keeps any older value.
        /// </summary>
        public static string GetOid(string targetIp, string oid, string username, string password, ErrorInfo errInfo)
        {
            string url = string.Format("http://{0}/get.oid?{1}", targetIp, oid);

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Credentials = new NetworkCredential(username, password);
            request.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/xaml+xml, application/vnd.ms-xpsdocument, application/x-ms-xbap, application/x-ms-application, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*";
            request.Timeout = Settings.Default.HttpRequestTimeoutSec * 1000;
            request.ReadWriteTimeout = Settings.Default.HttpRequestTimeoutSec * 1000 * 2;
            request.UserAgent = "IQProdTools";
            request.Headers.Add("Accept-Language: en-us");
            request.Headers.Add("UA-CPU: x86");
            request.Headers.Add("Cache-control: no-cache");
            request.Headers.Add("Authorization", string.Format("Basic {0}", Common.EncodeTo64(username + ":" + password)));
            HttpWebResponse response = null;
            StreamReader reader = null;
            string responseString = null;
            try
            {

                using (response = (HttpWebResponse)request.GetResponse())
                {
                    var encode = System.Text.Encoding.GetEncoding(1252);
                    reader = new StreamReader(response.GetResponseStream(), encode);
                    var responseText = reader.ReadToEnd();
                    int indx = responseText.IndexOf("<xmp>", 0, StringComparison.OrdinalIgnoreCase);
                    if (indx >= 0)
                    {
                        string[] resp = responseText.Split(new string[] { "</xmp>" }, StringSplitOptions.RemoveEmptyEntries);
                        responseString = resp[0].Substring(indx + "<xmp>".Length).Trim();
                    }
                    else if (errInfo != null)
                        errInfo.ErrMsg = "Unexpeced response. Response to GetOid " + oid + " does not contain <xmp>.";
                }

            }
            catch (WebException webex)
            {
                if (errInfo != null)
                {
                    // Keeping the WebException lets callers inspect its Status or Response rather
                    // than only the formatted text.
                    errInfo.Exception = webex;
                    errInfo.ErrMsg = string.Format("Get Oid ({0}) webexception: status= {1}, {2}. ", url, webex.Status, webex.Message);
                }
            }
            catch (Exception ex)
            {
                if (errInfo != null)
                {
                    errInfo.ErrMsg = string.Format("Get Oid ({0}) error: {1}, {2}", url, ex.GetType(), ex.Message);
                    errInfo.Exception = ex;
                }
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }


            return responseString;
        }


        /// <summary>
        /// Builds one assignment of the form Oid{typeAndStyle}{oid}={value}; for example
        /// typeAndStyle "X", oid "1.2" and value "7" give "OidX1.2=7". The pieces go into the query
        /// as they are, without URL escaping, and the result of SetMultipleOids is returned
        /// unchanged.
        /// </summary>
        public static bool SetOid(string targetIp, string oid, string typeAndStyle, string value, string username, string password, out string errorMessage)
        {
            return SetMultipleOids(targetIp, string.Format("Oid{0}{1}={2}", typeAndStyle, oid, value), username, password, out errorMessage);
        }

        /// <summary>
        /// Same formatting, reporting through errInfo instead of an out string.
        /// </summary>
        public static bool SetOid(string targetIp, string oid, string typeAndStyle, string value, string username, string password, ErrorInfo errInfo)
        {
            return SetMultipleOids(targetIp, string.Format("Oid{0}{1}={2}", typeAndStyle, oid, value), username, password, errInfo);
        }


        /// <summary>
        /// Calls GetOid until it returns a non-empty string or numRetry attempts are used; an empty
        /// reply counts as a failure just like null.
        /// </summary>
        public static string GetOidWithRetry(string targetIp, string oid, string username, string password, int numRetry, int retryPauseSec, ErrorInfo errInfo)
        {
            string responseString = null;
            // With numRetry 0 or less the loop body never runs and null is returned without any
            // request.
            for (int retryCnt = 0; string.IsNullOrEmpty(responseString) && retryCnt < numRetry; retryCnt++)
            {
                responseString = HttpClient.GetOid(targetIp, oid, username, password, errInfo);
                // The pause follows every failed attempt, the last one included: numRetry 3 and
                // retryPauseSec 2 with all attempts failing make three requests and six seconds of
                // sleeping before null comes back.
                if (string.IsNullOrEmpty(responseString))
                    System.Threading.Thread.Sleep(retryPauseSec * 1000);
            }
            return responseString;
        }

        /// <summary>
        /// Repeats SetOid until it returns true or numRetry attempts are used, pausing
        /// retryPauseSec seconds after each failure, the last included; numRetry 0 or less returns
        /// false without a request. errInfo is shared by all attempts, so it keeps what the latest
        /// failing attempt wrote, even after a later success.
        /// </summary>
        public static bool SetOidWithRetry(string targetIp, string oid, string typeAndStyle, string value, string username, string password, int numRetry, int retryPauseSec, ErrorInfo errInfo)
        {
            bool isOK = false;
            for (int retryCnt = 0; !isOK && retryCnt < numRetry; retryCnt++)
            {
                isOK = HttpClient.SetOid(targetIp, oid, typeAndStyle, value, username, password, errInfo);
                if (!isOK)
                    System.Threading.Thread.Sleep(retryPauseSec * 1000);
            }
            return isOK;
        }

        /// <summary>
        /// errorMessage is overwritten by each attempt, so after the loop it describes only the
        /// last one and is null when that attempt found its &lt;xmp&gt; block.
        /// </summary>
        public static string GetOidWithRetry(string targetIp, string oid, string username, string password, int numRetry, int retryPauseSec, out string errorMessage)
        {
            string responseString = null;
            errorMessage = null;
            for (int retryCnt = 0; string.IsNullOrEmpty(responseString) && retryCnt < numRetry; retryCnt++)
            {
                responseString = HttpClient.GetOid(targetIp, oid, username, password, out errorMessage);
                if (string.IsNullOrEmpty(responseString))
                    System.Threading.Thread.Sleep(retryPauseSec * 1000);
            }
            return responseString;
        }

        /// <summary>
        /// errorMessage comes from the final attempt, so it is null after a success, and also null
        /// with a false result when numRetry is 0 or less.
        /// </summary>
        public static bool SetOidWithRetry(string targetIp, string oid, string typeAndStyle, string value, string username, string password, int numRetry, int retryPauseSec, out string errorMessage)
        {
            bool isOK = false;
            errorMessage = null;
            for (int retryCnt = 0; !isOK && retryCnt < numRetry; retryCnt++)
            {
                isOK = HttpClient.SetOid(targetIp, oid, typeAndStyle, value, username, password, out errorMessage);
                if (!isOK)
                    System.Threading.Thread.Sleep(retryPauseSec * 1000);
            }
            return isOK;
        }

        /// <summary>
        /// Sends one set.oid request whose query is oidStr placed after the question mark
        /// unchanged, and returns true when the reply does not mention "Error"; errorMessage is
        /// null on success.
        /// </summary>
        public static bool SetMultipleOids(string targetIp, string oidStr, string username, string password, out string errorMessage)
        {
            string url = string.Format("http://{0}/set.oid?{1}", targetIp, oidStr);


            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Credentials = new NetworkCredential(username, password);
            request.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/xaml+xml, application/vnd.ms-xpsdocument, application/x-ms-xbap, application/x-ms-application, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*";
            request.Timeout = Settings.Default.HttpRequestTimeoutSec * 1000;
            request.ReadWriteTimeout = Settings.Default.HttpRequestTimeoutSec * 1000 * 2;
            request.UserAgent = "IQProdTools";
            request.Headers.Add("Accept-Language: en-us");
            request.Headers.Add("UA-CPU: x86");
            request.Headers.Add("Cache-control: no-cache");
            request.Headers.Add("Authorization", string.Format("Basic {0}", Common.EncodeTo64(username + ":" + password)));
            bool responseOk = false;
            HttpWebResponse response = null;
            StreamReader reader = null;
            errorMessage = null;
            try
            {
                using (response = (HttpWebResponse)request.GetResponse())
                {
                    var encode = System.Text.Encoding.GetEncoding(1252);
                    reader = new StreamReader(response.GetResponseStream(), encode);
                    var responseText = reader.ReadToEnd();


                    // The test is a case-sensitive substring check on the whole body: any reply
                    // without "Error", an empty one included, counts as success, and "error" in
                    // lower case does not count as failure.
                    if (!responseText.Contains("Error"))
                    {
                        responseOk = true;

                    }
                    else
                    {
                        // On failure the text after the first <xmp> tag up to the first </xmp>
                        // becomes the reason, untrimmed.
                        int indx = responseText.IndexOf("<xmp>", 0, StringComparison.OrdinalIgnoreCase);
                        if (indx >= 0)
                        {
                            string[] resp = responseText.Split(new string[] { "</xmp>" }, StringSplitOptions.RemoveEmptyEntries);
                            if (resp.Length > 0)
                                errorMessage = resp[0].Substring(indx + "<xmp>".Length);
                        }
                        // If no <xmp> block was found, errorMessage is still null here and the
                        // concatenation treats it as empty, giving "Set Oid <oidStr> failed.
                        // Reason: ".
                        errorMessage = "Set Oid " + oidStr + " failed. Reason: " + errorMessage;
                    }
                }

            }
            catch (Exception ex)
            {
                // One handler covers WebException and every other exception; responseOk stays
                // false.
                errorMessage = "Set oid " + oidStr + "exception: " + ex.GetType() + ", " + ex.Message;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return responseOk;
        }


        /// <summary>
        /// ErrorInfo variant with longer limits; it also marks a rejection of an unknown OID with
        /// an UnknownOidException, so callers can test the exception type instead of the text.
        /// </summary>
        public static bool SetMultipleOids(string targetIp, string oidStr, string username, string password, ErrorInfo errInfo)
        {
            string url = string.Format("http://{0}/set.oid?{1}", targetIp, oidStr);


            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Credentials = new NetworkCredential(username, password);
            request.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/xaml+xml, application/vnd.ms-xpsdocument, application/x-ms-xbap, application/x-ms-application, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*";
            // With HttpRequestTimeoutSec = 5 the response may take 50000 ms to start and each read
            // 25000 ms, ten and five times the setting.
            request.Timeout = Settings.Default.HttpRequestTimeoutSec * 1000 * 10;
            request.ReadWriteTimeout = Settings.Default.HttpRequestTimeoutSec * 1000 * 5;
            request.UserAgent = "IQProdTools";
            request.Headers.Add("Accept-Language: en-us");
            request.Headers.Add("UA-CPU: x86");
            request.Headers.Add("Cache-control: no-cache");
            request.Headers.Add("Authorization", string.Format("Basic {0}", Common.EncodeTo64(username + ":" + password)));
            bool responseOk = false;
            HttpWebResponse response = null;
            StreamReader reader = null;
            try
            {
                using (response = (HttpWebResponse)request.GetResponse())
                {
                    var encode = System.Text.Encoding.GetEncoding(1252);
                    reader = new StreamReader(response.GetResponseStream(), encode);
                    var responseText = reader.ReadToEnd();


                    if (!responseText.Contains("Error"))
                    {
                        responseOk = true;

                    }
                    else
                    {
                        // Matched without regard to case anywhere in the body; the exception is
                        // created without a message and only serves as a marker in
                        // errInfo.Exception, never thrown.
                        if (responseText.IndexOf("Unknown OID", StringComparison.OrdinalIgnoreCase) >= 0 && errInfo != null)
                            errInfo.Exception = new UnknownOidException();
                        int indx = responseText.IndexOf("<xmp>", 0, StringComparison.OrdinalIgnoreCase);
                        if (indx >= 0)
                        {
                            string[] resp = responseText.Split(new string[] { "</xmp>" }, StringSplitOptions.RemoveEmptyEntries);
                            // ErrMsg first receives the raw <xmp> content and is then read back
                            // below as the reason.
                            if (resp.Length > 0 && errInfo != null)
                                errInfo.ErrMsg = resp[0].Substring(indx + "<xmp>".Length);
                        }
                        // If no <xmp> block was found, ErrMsg still holds whatever an earlier call
                        // left in it, and that older text becomes the reason.
                        if (errInfo != null)
                            errInfo.ErrMsg = "Set Oid " + oidStr + " failed. Reason: " + errInfo.ErrMsg;
                    }
                }

            }
            catch (Exception ex)
            {
                // Stores both the text and the exception, for WebException and any other type
                // alike.
                if (errInfo != null)
                {
                    errInfo.ErrMsg = "Set oid " + oidStr + "exception: " + ex.GetType() + ", " + ex.Message;
                    errInfo.Exception = ex;
                }
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return responseOk;
        }




        /// <summary>
        /// Submit an HTTP command.
        /// </summary>
        /// <param name="cmd">A partial URL string. See the obleNex API documentation for a list of valid commands</param>
        public static string GetHttpResponse(string targetIp, string cmd, string username, string password, out string errMsg)
        {
            string responseString = null;
            string url = "http://" + targetIp + "/" + cmd;

            var request = (HttpWebRequest)WebRequest.Create(url);
            // The challenge credentials use the fixed user name root and are set only for a
            // non-empty password, while the header below always uses the username argument; both
            // carry the same password.
            if (!string.IsNullOrEmpty(password))
                request.Credentials = new NetworkCredential("root", password);
            request.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/xaml+xml, application/vnd.ms-xpsdocument, application/x-ms-xbap, application/x-ms-application, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*";
            request.Timeout = Settings.Default.HttpRequestTimeoutSec * 1000;
            request.ReadWriteTimeout = Settings.Default.HttpRequestTimeoutSec * 1000 * 2;
            request.UserAgent = "ObleNex";
            request.Headers.Add("Accept-Language: en-us");
            request.Headers.Add("UA-CPU: x86");
            request.Headers.Add("Cache-control: no-cache");
            request.Headers.Add("Authorization", string.Format("Basic {0}", Common.EncodeTo64(username + ":" + password)));
            HttpWebResponse response = null;
            StreamReader reader = null;
            errMsg = null;
            try
            {

                using (response = (HttpWebResponse)request.GetResponse())
                {
                    // A response that arrives without throwing but with a status other than OK
                    // returns null with errMsg still null.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        var encode = System.Text.Encoding.GetEncoding(1252);
                        reader = new StreamReader(response.GetResponseStream(), encode);
                        responseString = reader.ReadToEnd();
                    }
                }
            }
            catch (WebException ex)
            {
                // This message is replaced in both branches below, so the URL never reaches the
                // caller from a WebException.
                errMsg = url + " GetHttpResponse webException: " + ex.Message;
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    // A protocol error carries the server's response; it is closed here because
                    // the finally block only knows the response from the success path.
                    var httpResponse = (HttpWebResponse)ex.Response;
                    // The status is written twice in the same form: a 404 gives "NotFound. Status
                    // code: NotFound".
                    errMsg = httpResponse.StatusCode.ToString();
                    errMsg += ". Status code: " + httpResponse.StatusCode;
                    httpResponse.Close();
                }
                else
                {
                    // For timeouts and connection failures only the exception message is kept.
                    errMsg = ex.Message;
                }

            }
            catch (Exception ex)
            {
                errMsg = url + " GetHttpResponse exception: " + ex.GetType() + ", " + ex.Message;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return responseString;
        }


        /// <summary>
        /// Downloads now.jpg from ipAddr and returns it as an Image, or null with errMsg set. Only
        /// challenge-based credentials are used, with no preemptive header, and the caller owns the
        /// returned image and must dispose it.
        /// </summary>
        public static System.Drawing.Image GetNowJpg(string ipAddr, string userName, string password, out string errMsg)
        {
            System.Drawing.Image image = null;
            errMsg = null;
            string url = string.Format("http://{0}/now.jpg", ipAddr);


            var request = (HttpWebRequest)WebRequest.Create(url);

            // A fixed 50000 ms to get the response, independent of the settings value;
            // ReadWriteTimeout keeps its default.
            request.Timeout = 50000;
            request.Credentials = new NetworkCredential(userName, password);
            HttpWebResponse response = null;
            Stream istream = null;
            try
            {
                using (response = (HttpWebResponse)request.GetResponse())
                {
                    long responseSize = response.ContentLength;
                    // A reply counts as an image only with status OK and a positive
                    // Content-Length; a length of 0, or -1 when the server sends none, makes it
                    // invalid even if image bytes follow.
                    bool validImg = responseSize > 0 && response.StatusCode == System.Net.HttpStatusCode.OK;
                    istream = response.GetResponseStream();
                    if (!validImg)
                    {
                        // A text/html reply is read and quoted in errMsg so the device's own error
                        // page is visible; any other invalid reply is described by its length and
                        // status only.
                        if (response.ContentType != null && response.ContentType.IndexOf("text/html", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            var encode = System.Text.Encoding.GetEncoding(1252);
                            StreamReader reader = new StreamReader(istream, encode);
                            string str = reader.ReadToEnd();
                            errMsg = string.Format("Image retrieval failed. Content type is \"{0}\". Http response status: {1}. Camera's response: {2}", response.ContentType, response.StatusCode, str);
                        }
                        else
                            errMsg = string.Format("Image retrieval failed. Content length: {0}, web response status code: {1}", responseSize, response.StatusCode);
                    }
                    if (validImg)
                    {
                        // The image reads its stream for as long as it lives, so it gets a copy
                        // that stays open after the response is closed.
                        MemoryStream copy = new MemoryStream();
                        istream.CopyTo(copy);
                        image = Image.FromStream(copy);
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers WebException too, so a 401 or a timeout ends here with the exception type
                // in the message and image null.
                errMsg = "Now.jpg exception: " + ex.GetType() + ", " + ex.Message;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
                if (istream != null)
                {
                    istream.Close();
                }
            }
            return image;
        }
        #endregion

        /// <summary>
        /// Downloads url and reports through the return value whether it answered OK with a
        /// non-empty body; the bytes are read and thrown away, so this checks that an image can be
        /// fetched rather than returning it.
        /// </summary>
        public static bool GetImage(string url, string userName, string password, ErrorInfo errInfo)
        {
            HttpWebResponse response = null;
            System.IO.Stream stream = null;
            var isOk = false;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Credentials = new NetworkCredential(userName, password);
                request.Timeout = Settings.Default.HttpRequestTimeoutSec * 1000;
                request.ReadWriteTimeout = Settings.Default.HttpRequestTimeoutSec * 1000 * 2;
                // Without keep-alive each request uses its own connection, which is closed after
                // the response instead of going back to the pool, and HTTP 1.0 below asks the
                // server for the same.
                request.KeepAlive = false;//15 Dec 09 get rid of connection timeout issue
                request.ProtocolVersion = HttpVersion.Version10;//15 Dec 09 get rid of connection timeout issue
               
                using (response = (HttpWebResponse)request.GetResponse())
                {
                    long responseSize = response.ContentLength;
                    // Same rule as GetNowJpg: status OK and Content-Length above zero, so -1 for
                    // an unknown length counts as failure.
                    isOk = responseSize > 0 && response.StatusCode == System.Net.HttpStatusCode.OK;
                    stream = response.GetResponseStream();
                    if (!isOk)
                    {
                        if (response.ContentType != null && response.ContentType.IndexOf("text/html", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            // Decoded as ASCII here, unlike the 1252 used elsewhere, so bytes
                            // above 127 in the error page appear as question marks.
                            var encode = System.Text.Encoding.ASCII;
                            StreamReader reader = new StreamReader(stream, encode);
                            string str = reader.ReadToEnd();
                            if (errInfo != null)
                                errInfo.ErrMsg = string.Format("Image retrieval failed. Content type is \"{0}\". Http response status: {1}. Camera's response: {2}", response.ContentType, response.StatusCode, str);
                        }
                        else if (errInfo != null)
                            errInfo.ErrMsg = string.Format("Image retrieval failed. Content length: {0}, web response status code: {1}", responseSize, response.StatusCode);
                    }

                    //empty stream to avoid connection leaks
                    byte[] data = new byte[1024];
                    // Reads 1024-byte blocks until Read returns 0; after the text/html branch the
                    // stream is already at its end and the first Read returns 0.
                    int bytesRead = stream.Read(data, 0, data.Length);
                    while (bytesRead > 0)
                    {
                        bytesRead = stream.Read(data, 0, data.Length);
                    }

                }
            }
            catch (WebException ex)
            {
                if (errInfo != null)
                {
                    errInfo.Exception = ex;
                    errInfo.ErrMsg = "Image retrieval web exception: " + ex.Message + ". WebExceptionStatus: " + ex.Status;
                    // ProtocolError means ex.Response holds the server's reply, so its status code
                    // and description are appended to the message.
                    if (ex.Status == WebExceptionStatus.ProtocolError)
                    {
                        errInfo.ErrMsg +=
                            "Status Code : " + ((HttpWebResponse)ex.Response).StatusCode
                            + ". Status Description : " + ((HttpWebResponse)ex.Response).StatusDescription;
                    }
                }
                // Closes the error response whether or not errInfo was given.
                if (ex.Response != null)
                    ex.Response.Close();
            }
            catch (Exception ex)
            {
                // Only the message is stored here; errInfo.Exception is left unchanged for non-web
                // exceptions.
                if (errInfo != null)
                    errInfo.ErrMsg = "Image retrieval exception: " + ex.GetType().ToString() + " " + ex.Message;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
            // isOk is set before the body is drained, so an exception while draining still returns
            // the value decided from the status and length.
            return isOk;
            
        }
    }
}
