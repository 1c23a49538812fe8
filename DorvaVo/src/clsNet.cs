/*
 * Handles all HTTP(S) traffic with one update and settings server. Each public method builds a
 * full URL with GetUrl from the scheme in _sHttp, the domain given to the constructor and one of
 * the fixed paths. It then sends a form POST or downloads a file through a fresh WebClient, which
 * it disposes in a finally block. Most methods swallow failures and report them through marker
 * strings such as "MD5ERROR", "SERVERERROR", "ERROR" or "0.0.0", or through false, so callers must
 * compare results against those values. The constructor also changes process-wide
 * ServicePointManager settings, which affect every other WebClient in the application.
 */
using System;
using System.IO;
using System.Net;


// WebClient:
// https://msdn.microsoft.com/de-de/library/system.net.webclient%28v=vs.85%29.aspx?cs-save-lang=1&cs-lang=csharp#code-snippet-1

namespace DorvaVo
{
    public class clsNet
    {
        #region private Vars

        /// <summary>
        /// Every UploadValues call in the class sends its form fields with this method.
        /// </summary>
        private string data_method = "POST";
        /// <summary>
        /// Set once by the constructor; GetUrl places it between the scheme and the path, and every
        /// path here begins with '/', so it should not end with one.
        /// </summary>
        private string sDomain = "";

        // paths for security test
        private string settingsUri = "/fernabschlag/settings/tfa_121.php";

        // path for update
        public string updateUri = "/fernabschlag/update/";
        /// <summary>
        /// These file names are appended to updateUri, which already ends in '/'.
        /// </summary>
        private string updateTxt = "tfa_version.txt";
        private string updateInfo = "info.txt";

        // path for serial number
        private string checkSnUri = "/fernabschlag/settings/checkSerNo_v121.php";

        // path for ssl fps
        public string _sCheckUri = "/fernabschlag/settings/httporhttps.php";
        /// <summary>
        /// Backing flag for _bUseHttps; it starts as true, which matches the initial value of
        /// _sHttp.
        /// </summary>
        private bool bUseHttps = true;


        /// <summary>
        /// Setting this property keeps _sHttp in step with the flag; writing the public _sHttp
        /// field directly changes the scheme without touching bUseHttps.
        /// </summary>
        public bool _bUseHttps
        {
            get { return bUseHttps; }
            set
            {
                bUseHttps = value;
                if (bUseHttps){ _sHttp = "https://"; }
                else{ _sHttp = "http://"; }
            }
        }
        public string _sHttp = "https://";
        #endregion private Vars

        public clsNet(string domain)
        {

            // every request goes over https
            _bUseHttps = true;

            // The += adds one more handler for every clsNet created. The handler stays registered
            // for the lifetime of the process and applies to every HTTPS connection opened through
            // ServicePointManager.
            System.Net.ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
            // ssl/tls protocol versions are chosen by the operating system
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;

            sDomain = domain;
        }


        #region certificate test

        /// <summary>
        /// Accepts the server certificate only when SslPolicyErrors reports no problem at all; a
        /// name mismatch, an untrusted chain or a missing certificate makes the request fail with a
        /// WebException in the calling method.
        /// </summary>
        private bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            // If the certificate is a valid, signed certificate, return true.
            if (error == System.Net.Security.SslPolicyErrors.None)
            {
                return true;
            }
            // If there are errors in the certificate chain
            // return false
            else
            {
                return false;
            }
        }
        #endregion certificate test
        
        #region global functions

        /// <summary>
        /// Concatenates without adding separators, as scheme + sDomain + url, so url must start
        /// with '/'. For example, settingsUri yields _sHttp, then sDomain, then
        /// "/fernabschlag/settings/tfa_121.php".
        /// </summary>
        public string GetUrl(string url)
        {
            return _sHttp + sDomain + url;
        }


        /// <summary>
        /// Posts what=HTTPS to _sCheckUri and returns no result; every exception ends in the catch
        /// blocks, so calling it never throws.
        /// </summary>
        public void CheckHttps()
        {
            // HTTP or HTTPS via POST

            WebClient clt = new System.Net.WebClient();

            try
            {
                System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();

                nvc.Add("what", "HTTPS");

                byte[] bytearray = clt.UploadValues(GetUrl(_sCheckUri), data_method, nvc);

                nvc = null;

                string response = System.Text.Encoding.ASCII.GetString(bytearray);

                return;

            }
            // a failed probe keeps https: later requests are never sent in plain text
            catch (WebException) { } 
            catch (System.Exception) { }
            finally { clt.Dispose(); }

        }


        /// <summary>
        /// Pings url up to versuche times, with timeout milliseconds each, and waits 2000 ms after
        /// every failed ping, so three failures cost up to about 3 × (3000 + 2000) = 15 s. Any
        /// exception, such as a host name that can't be resolved, ends the loop at once with false.
        /// </summary>
        public bool CheckInternetConnection(string url = "connectivity.example", int versuche = 3, int timeout = 3000)
        {
            bool b = false;

            // TEST 2
            System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();

            try
            {
                for (int i = 0; i < versuche; i++)
                {
                    if (ping.Send(url, timeout).Status == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        b = true;
                        // Pushes the counter to the limit so the loop stops after the first
                        // successful reply.
                        i = versuche;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                return b;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        #endregion global functions

        /// <summary>
        /// Sends the version number without dots as "ver", together with what=check, to the
        /// settings script and returns the raw ASCII reply; any failure, including a null version,
        /// yields "MD5ERROR".
        /// </summary>
        public string GetMD5(string version)
        {
            WebClient clt = new System.Net.WebClient();
            try
            {
                System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();

                // ich brauch hier die versionsnummer ohne punkte
                //f.e. 3.5.0.0
                // also den teil nach dem : in string entfernen
                version = version.Substring(version.IndexOf(':') + 1).Trim();

                version = version.Replace(".", "");

                nvc.Add("ver", version);
                nvc.Add("what", "check");

                byte[] bytearray = clt.UploadValues(GetUrl(settingsUri), data_method, nvc);

                nvc = null;

                return System.Text.Encoding.ASCII.GetString(bytearray);
            }

            catch (System.Exception)
            {
                return "MD5ERROR";
            }
            finally { clt.Dispose(); }
        }


        /// <summary>
        /// Downloads updateUri plus nameOfFileToBeSaved into the folder path under the same name,
        /// replacing an existing file. It returns "1" on success or the exception message on
        /// failure, so callers test for "1".
        /// </summary>
        public string DownloadNewUpdater(string path, string nameOfFileToBeSaved)
        {
            string res = "-1";

            // schau mal
            // http://www.csharp-examples.net/download-files/

            // source url of file
            string loc = GetUrl(updateUri) + nameOfFileToBeSaved;

            string nameOfFileWithCompletePath = Path.Combine(path, nameOfFileToBeSaved);

            WebClient client = new System.Net.WebClient();
            try
            {
                Uri Url = new System.Uri(loc);
                client.Headers.Add("Accept: text/html, application/xhtml+xml, */*");
                client.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 10.6; Windows NT 6.1; Trident/5.0; InfoPath.2; SLCC1; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; .NET CLR 2.0.50727) 3gpp-gba UNTRUSTED/1.0");

                client.DownloadFile(Url, nameOfFileWithCompletePath);

                res = "1";
            }
            catch (System.Exception ex)
            {
                res = ex.Message;
            }
            finally { client.Dispose(); }

            return res;
        }


        /// <summary>
        /// Reads the first two lines of the version file, each of the form key=value, and returns
        /// {version, date} taken from the text after the first '='. Any failure, including a file
        /// with fewer than two lines, returns {"0.0.0", "00.00.0000"}.
        /// </summary>
        public string[] CheckUpdate()
        {
            string url = GetUrl(updateUri) + updateTxt;

            string sVersion = "0.0.0";
            string sDatum = "00.00.0000";

            WebClient client = new System.Net.WebClient();
            try
            {
                using (StreamReader reader = new System.IO.StreamReader(client.OpenRead(url)))
                {
                    string[] words = new string[2];
                    words[0] = reader.ReadLine();
                    // Example: "version=3.6.1" gives "3.6.1"; a line without '=' is returned
                    // whole, because IndexOf yields -1 and Substring(0) starts at the beginning.
                    sVersion = words[0].Substring(words[0].IndexOf('=') + 1);

                    words[1] = reader.ReadLine();
                    sDatum = words[1].Substring(words[1].IndexOf('=') + 1);
                }
            }
            catch (System.Exception)
            {
                // Both values are reset together, so a version parsed before the date line failed
                // is never returned with the default date.
                sVersion = "0.0.0";
                sDatum = "00.00.0000";
            }
            finally { client.Dispose(); }

            return new[] { sVersion, sDatum };
        }


        /// <summary>
        /// Downloads info.txt from the update folder into the local folder pfad, replacing an
        /// existing copy, and reports only success or failure.
        /// </summary>
        public bool LoadUpdateInfoFile(string pfad)
        {
            bool b;

            string loc = Path.Combine(pfad, updateInfo);
            string url = GetUrl(updateUri) + updateInfo;

            WebClient client = new System.Net.WebClient();
            try
            {
                Uri Url = new System.Uri(url);
                client.Headers.Add("Accept: text/html, application/xhtml+xml, */*");
                client.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 10.6; Windows NT 6.1; Trident/5.0; InfoPath.2; SLCC1; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; .NET CLR 2.0.50727) 3gpp-gba UNTRUSTED/1.0");

                client.DownloadFile(Url, loc);

                b = true;
            }
            catch (System.Exception)
            {
                b = false;
            }
            finally { client.Dispose(); }

            return b;
        }


        /// <summary>
        /// Requests one setting from the settings script with what, land and version, trying up to
        /// three times. An empty result counts as a failed try. An exception whose message contains
        /// "500" returns "SERVERERROR" at once; any other exception waits 5 s before the next try.
        /// After the last try the method returns what that try left in strRet: "ERROR" after an
        /// exception, or the empty reply otherwise.
        /// </summary>
        public string GetSettings(string what, string version, string land = "DE")
        {
            int versuche = 3;

            int i = 0;

            string strRet = "";

            // einfache Abfrage
            WebClient client = new WebClient();
            try
            {
                do
                {
                    try
                    {

                        System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();
                        nvc.Add("what", what);
                        nvc.Add("land", land);
                        nvc.Add("version", version);

                        string url = GetUrl(settingsUri);

                        byte[] bytearray = client.UploadValues(url, data_method, nvc);

                        nvc = null;

                        string response = System.Text.Encoding.ASCII.GetString(bytearray);



                        // what is compared with "LANG" ignoring case but with "ftpvars" exactly;
                        // LANG replies are returned as received, and every other reply goes
                        // through clsCrypt.decryptNeu.
                        if (what.ToUpper() != "LANG")
                        {
                            clsCrypt c = new clsCrypt();

                            // FTP SPECIAL *hack*
                            if (what != "ftpvars")
                            {
                                strRet = c.decryptNeu(response, "", "");
                            }
                            // Special für ftpvars
                            else
                            {
                                strRet = "";

                                string[] split = c.decryptNeu(response, "", "").Split(';');

                                // Only the first two ';'-separated fields are kept; a result with
                                // fewer than two fields throws here, and the catch below counts
                                // that as a failed try with a 5 s wait.
                                strRet = split[0] + ";" + split[1];
                            }
                        }
                        else
                        {
                            strRet = response;
                        }

                        // wenn alles klappt,
                        // ganz besondere Settings
                        if (strRet != "")
                        {
                            return strRet;
                        }
                        // an empty answer counts as a try, as a failed one does
                        i++;

                    }

                    catch (System.Exception ex)
                    {
                        strRet = "ERROR";

                        // Falls wir fehler 500 bekommen
                        if (ex.Message.ToUpper().Contains("500"))
                        {
                            // Any exception message containing "500" ends all tries at once, and
                            // no wait follows.
                            strRet = "SERVERERROR";
                            i = versuche;
                            return strRet;
                        }
                        else
                        {
                            // warte etwas und probier es nochmal
                            System.Threading.Thread.Sleep(5000);
                            i++;
                        }

                    }

                } while (i < versuche);
            }
            catch (System.Exception)
            {
                // do nothing
            }
            finally { client.Dispose(); }

            return strRet;
        }


        /// <summary>
        /// Makes one attempt with the same request and reply handling as GetSettings, but with no
        /// retries and no marker values: every exception, such as a timeout or a server error,
        /// reaches the caller.
        /// </summary>
        public string GetSettings_ORG(string what, string version, string land = "DE")
        {
            // special function without antihack
            // used for settings with national values

            // einfache Abfrage
            WebClient client = new WebClient();
            try
            {
                System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();
                nvc.Add("what", what);
                nvc.Add("land", land);
                nvc.Add("version", version);

                string url = GetUrl(settingsUri);

                byte[] bytearray = client.UploadValues(url, data_method, nvc);

                nvc = null;

                string response = System.Text.Encoding.ASCII.GetString(bytearray);

                string strRet = "";

                if (what.ToUpper() != "LANG")
                {
                    clsCrypt c = new clsCrypt();

                    // FTP SPECIAL *hack*
                    if (what != "ftpvars")
                    {
                        strRet = c.decryptNeu(response, "", "");
                    }
                    // Special für ftpvars
                    else
                    {
                        strRet = "";

                        string[] split = c.decryptNeu(response, "", "").Split(';');

                        strRet = split[0] + ";" + split[1];
                    }
                }
                else
                {
                    strRet = response;
                }


                return strRet;

            }
            catch (System.Exception ex)
            {

                throw ex;
            }
            finally { client.Dispose(); }
        }

        /// <summary>
        /// Posts what=reftime to the settings script and returns the reply after
        /// clsCrypt.decryptNeu; any failure returns an empty string, so callers can't tell a failed
        /// request from an empty reply.
        /// </summary>
        public string HoleReferenzZeit()
        {
            // Fernabschlag Genauigkeit ist auf Sekunden gerundet
            // Versuch es über das Referenzzeit-Tool
            WebClient client = new WebClient();
            try
            {
                client.Headers.Add("Accept: text/html, application/xhtml+xml, */*");
                client.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 10.6; Windows NT 6.1; Trident/5.0; InfoPath.2; SLCC1; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; .NET CLR 2.0.50727) 3gpp-gba UNTRUSTED/1.0");

                System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();
                nvc.Add("what", "reftime");

                string url = GetUrl(settingsUri);

                byte[] bytearray = client.UploadValues(url, data_method, nvc);

                nvc = null;

                string response = System.Text.Encoding.ASCII.GetString(bytearray);

                clsCrypt c = new clsCrypt();

                return c.decryptNeu(response, "", "");


            }
            catch (System.Exception)
            {
                return "";
            }
            finally { client.Dispose(); }
        }


        /// <summary>
        /// Posts the serial number as "sn" to checkSnUri and returns the reply text unchanged; any
        /// failure returns "SERVERERROR", the same marker GetSettings uses for server errors.
        /// </summary>
        public string CheckSerNoOnline(string sn)
        {
            WebClient clt = new System.Net.WebClient();
            try
            {
                System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection();
                nvc.Add("sn", sn);

                byte[] bytearray = clt.UploadValues(GetUrl(checkSnUri), data_method, nvc);

                nvc = null;

                string response = System.Text.Encoding.ASCII.GetString(bytearray);

                return response;
            }
            catch (System.Exception) { return "SERVERERROR"; }
            finally { clt.Dispose(); }
        }

    }
}
