/*
 * Wraps one SSH.NET SftpClient with password login, for connecting, creating and entering remote
 * folders, and uploading files. Every method returns a bool or int and records failures in
 * _bHaveError and _sLastErrorMsg, which most methods clear on entry, so these fields describe only
 * the latest call. A session starts with SFTP_CONNECT or UploadFileConnect, which leave the client
 * in the standard folder. The directory, upload and size methods then work relative to the current
 * remote folder, and SFTP_DISCONNECT ends the session; CheckDir runs a whole session on its own.
 */
using System;
using System.IO;
using Renci.SshNet;
using Renci.SshNet.Common;


namespace DorvaVo
{
    public class ClsSFtp
    {
        public bool _bHaveError = false;

        /// <summary>
        /// Replaced by every SFTP_CONNECT and null before the first one; SFTP_DISCONNECT,
        /// UploadFile and CheckOnlineFileSize don't test for null, so calling them first ends in
        /// the caught exception and the error flags.
        /// </summary>
        SftpClient _sftp;

        // Settings
        private string _sFtpHost = "";
        private string _sFtpUser = "";
        private string _sFtpPw = "";
        private string _sFtpStdDir = "";
        private string _sWorkingDir = "";
        public string _sLastErrorMsg = "";


        public ClsSFtp(string host, string user, string pw, string stdDir = "")
        {
            _sFtpHost = host;
            _sFtpUser = user;
            _sFtpPw = pw;
            _sFtpStdDir = stdDir;
        }


        #region ftp
        /// <summary>
        /// Disposes any earlier client and connects anew. When a standard folder is set, it creates
        /// that folder level by level and changes into it. An exception leaves false, the message
        /// and a disconnected client.
        /// </summary>
        public bool SFTP_CONNECT()
        {
            bool b = false;

            // initialize
            _bHaveError = false;
            _sLastErrorMsg = "";

            try
            {
                if (_sftp != null) { _sftp.Dispose(); }
                _sftp = new SftpClient(_sFtpHost, _sFtpUser, _sFtpPw);
                _sftp.Connect();
                if (_sftp.IsConnected)
                {
                    // Change the current working directory to selected dir
                    if (_sFtpStdDir != "")
                    {
                        // The bool result isn't checked here; if creating fails, the
                        // ChangeDirectory that follows throws, and the catch reports that
                        // exception.
                        CreateDirIfNotExists(_sFtpStdDir);
                        _sftp.ChangeDirectory(_sFtpStdDir);
                    }
                    b = true;
                }

            }
            catch (Exception ex)
            {
                _sLastErrorMsg = ex.Message;
                _bHaveError = true;
                if (_sftp != null && _sftp.IsConnected) { _sftp.Disconnect(); }
            }

            return b;
        }


        public bool SFTP_DISCONNECT()
        {
            bool b = false;

            // initialize
            _bHaveError = false;
            _sLastErrorMsg = "";

            try
            {
                _sftp.Disconnect();
                if (!_sftp.IsConnected)
                {
                    b = true;
                }
            }
            catch (Exception ex)
            {
                _sLastErrorMsg = ex.Message;
                _bHaveError = true;
            }

            return b;
        }


        /// <summary>
        /// Tests a folder by changing into it, so on true the remote working folder is now dir. A
        /// missing folder returns false without setting the error flag; other failures set it.
        /// </summary>
        public bool CheckDirExists(string dir)
        {
            bool b = false;

            // initialize
            _bHaveError = false;
            _sLastErrorMsg = "";

            try
            {
                if (_sftp == null || !_sftp.IsConnected)
                {
                    _sLastErrorMsg = "NOT_CONNECTED";
                    _bHaveError = true;
                    return b;
                }

                _sftp.ChangeDirectory(dir);
                b = true;
            }
            catch (Renci.SshNet.Common.SftpPathNotFoundException)
            {
                b = false;
            }
            catch (Exception ex)
            {
                _sLastErrorMsg = ex.Message;
                _bHaveError = true;
            }

            return b;
        }


        /// <summary>
        /// Runs a full session: connect, create dir level by level, test it, disconnect. A relative
        /// dir is resolved from the standard folder entered by the connect, and the error flags
        /// afterwards reflect the last of these calls to clear them.
        /// </summary>
        public bool CheckDir(string dir)
        {
            bool b = false;

            try
            {
                if (SFTP_CONNECT())
                {

                    CreateDirIfNotExists(dir);

                    if (CheckDirExists(dir)) { b = true; }

                    SFTP_DISCONNECT();
                }
            }
            catch (Exception)
            {
                throw;
            }


            return b;
        }


        /// <summary>
        /// Walks the path one level at a time and creates each missing level. Example: "/a/b/c"
        /// checks "/a", "/a/b" and "/a/b/c"; "x/y" checks "x" and "x/y" relative to the current
        /// folder. An empty path fails at path[0] and is reported through the error flags.
        /// </summary>
        public bool CreateDirIfNotExists(string path)
        {
            bool b = false;

            // initialize
            _bHaveError = false;
            _sLastErrorMsg = "";

            try
            {
                if (_sftp == null || !_sftp.IsConnected)
                {
                    _sLastErrorMsg = "NOT_CONNECTED";
                    _bHaveError = true;
                    return b;
                }
                
                // an absolute path keeps its leading '/' in every step
                string sRoot = "";
                if (path[0] == '/')
                {
                    path = path.Substring(1);
                    sRoot = "/";
                }

                string[] arrDirs = path.Split('/');

                for (int i = 0; i < arrDirs.Length; i++)
                {
                    string subPath = sRoot + string.Join("/", arrDirs, 0, i + 1);
                    if (!_sftp.Exists(subPath))
                    {
                        _sftp.CreateDirectory(subPath);
                    }
                }
                b = true;
            }
            catch (Exception ex)
            {
                _sLastErrorMsg = ex.Message;
                _bHaveError = true;
            }

            return b;
        }


        /// <summary>
        /// Changes into _sWorkingDir; as in CheckDirExists, a missing path gives false without
        /// setting the error flag.
        /// </summary>
        public bool ChangeWorkingDir()
        {
            bool b = false;

            // initialize
            _bHaveError = false;
            _sLastErrorMsg = "";

            try
            {
                if (_sftp == null || !_sftp.IsConnected)
                {
                    _sLastErrorMsg = "NOT_CONNECTED";
                    _bHaveError = true;
                    return b;
                }

                _sftp.ChangeDirectory(_sWorkingDir);
                b = true;
            }
            catch (Renci.SshNet.Common.SftpPathNotFoundException)
            {
                b = false;
            }
            catch (Exception ex)
            {
                _sLastErrorMsg = ex.Message;
                _bHaveError = true;
            }

            return b;
        }


        /// <summary>
        /// sFlugWoche is entered relative to the standard folder; if it is missing, the exception
        /// sets the error flags and false is returned, but the connection stays open.
        /// </summary>
        public bool UploadFileConnect(string sFlugWoche = "")
        {
            // call this function, if you want only to connect and maybe upload some files
            // should end with SFTP_DISCONNECT()
            bool b = false;

            try
            {
                if (SFTP_CONNECT())
                {
                    if (sFlugWoche != "")
                    {
                        _sftp.ChangeDirectory(sFlugWoche);
                    }
                    b = true;
                }
            }
            catch (Exception ex)
            {
                _sLastErrorMsg = ex.Message;
                _bHaveError = true;
            }

            return b;
        }


        public bool UploadFile(string sUpFile, string sFlugWoche = "")
        {
            bool b = false;

            // initialize
            _bHaveError = false;
            _sLastErrorMsg = "";

            string strUploadFile = new FileInfo(sUpFile).FullName;

            // The local file is opened before the try, so a missing or locked file throws to the
            // caller instead of setting the error flags. The upload goes into the current remote
            // folder under the local file name and replaces a remote file of that name.
            FileStream uploadfileStream = new FileStream(strUploadFile, FileMode.Open);
            try
            {
                if (uploadfileStream != null)
                {
                    _sftp.UploadFile(uploadfileStream, System.IO.Path.GetFileName(strUploadFile), true);
                    b = true;
                }


            }
            catch (Exception ex)
            {

                _sLastErrorMsg = ex.Message;
                _bHaveError = true;
            }
            finally
            {
                uploadfileStream.Dispose();
            }


            return b;
        }


        /// <summary>
        /// Looks up only the file name, without its local folder, in the current remote folder and
        /// returns 1 if that file's size is above zero, otherwise 0; a missing remote file also
        /// sets the error flags through the caught exception.
        /// </summary>
        public int CheckOnlineFileSize(string sUpFile)
        {
            int iRet = 0;

            // initialize
            _bHaveError = false;
            _sLastErrorMsg = "";


            try
            {
                string strUploadFile = new FileInfo(sUpFile).Name;
                if (_sftp.Get(strUploadFile).Attributes.Size > 0) { iRet = 1; }
            }
            catch (Exception ex)
            {
                _sLastErrorMsg = ex.Message;
                _bHaveError = true;
            }

            return iRet;
        }
        #endregion ftp

    }
}
