using System;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.Networking;


namespace MelmeLix
{
    /// <summary>
    /// 版本号传参数
    /// </summary>
    [Serializable]
    public class VersionNameArgsModel
    {
        /// <summary>
        /// The Serializable attribute lets serializers that require it include these arguments
        /// inside VersionNameCmdModel.
        /// </summary>
        public string platform;
        public string gameid;
    }

    /// <summary>
    /// 发送协议
    /// </summary>
    public class VersionNameCmdModel
    {
        public string cmd;
        public VersionNameArgsModel args;

    }
    /// <summary>
    /// 返回协议
    /// </summary>
    public class VersionNameResultModel
    {
        /// <summary>
        /// 是否返回
        /// </summary>
        public bool ok;
        /// <summary>
        /// 包版本号
        /// </summary>
        public string version;
        /// <summary>
        /// 地址
        /// </summary>

        public string url;
        /// <summary>
        /// 资源版本号
        /// </summary>
        public int minimumVer;
        /// <summary>
        /// These are ints, unlike the string version, so they can be compared as numbers.
        /// </summary>
        public int permissionsVer;

    }
}
