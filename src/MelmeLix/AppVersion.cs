using System;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Networking;
using XLua;

namespace MelmeLix
{
    /// <summary>
    /// Holds the server and app version strings, the app and resource download links, and the MD5
    /// list file name.
    /// </summary>
    public class AppVersion
    {
        /// <summary>
        /// 服务器提供的 Version
        /// </summary>
        public string version;
        /// <summary>
        /// 当前程序 Version
        /// </summary>
        public string app_version;
        /// <summary>
        /// 当前程序 下载页url
        /// </summary>
        public string app_download_url;
        /// <summary>
        /// 资源 下载 url
        /// </summary>
        public string res_download_url;
        /// <summary>
        /// MD5File 的名字
        /// </summary>
        public string md5file;


    }
}
