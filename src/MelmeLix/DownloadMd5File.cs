/*
 * Finds which files need updating by comparing MD5 manifests. The constructor starts a background
 * download of the remote manifest, and the completion handler reads that file back. The remote
 * entries are then compared with the local manifest, and the new or changed entries go to the
 * caller's callback. The remote file name and content are kept in static fields, so a later
 * instance overwrites them and WriteLocalMD5File uses the name from the most recent constructor
 * call.
 */
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Networking;
using XLua.LuaDLL;

namespace MelmeLix
{
    /// <summary>
    /// One manifest entry, built from a line of three fields split on GameConfig.CommonMapPattern.
    /// </summary>
    public class MD5Data
    {
        public string name;
        public string md5;
        public int size;
    }

    public class DownloadMd5File
    {
        private Action<DownloadStatus, List<MD5Data>> onCompleted;
        private string url;
        private static string remoteMD5FileName;
        private static string md5FileContent;

        public DownloadMd5File(string url, string md5FileName, Action<DownloadStatus, List<MD5Data>> callback)
        {
            this.url = url;
            this.onCompleted = callback;
            // Kept static so WriteLocalMD5File can find the downloaded manifest without an
            // instance.
            remoteMD5FileName = md5FileName;
            
            string filePath = string.Format("{0}/{1}", GameConfig.AssetBundlesFolderName, md5FileName);
            Debug.Log("filePath = " + filePath);
            Debug.Log(url);
            WWWManager.Instance.BackgroupDownload(url, filePath, DownloadCompleted, 0f);
        }

        private void DownloadCompleted(DownloadStatus status)
        {
            // Status values other than Done and Failed are ignored here and never reach
            // onCompleted.
            switch (status)
            {
               case DownloadStatus.Done:

                    LoadRemoteMD5File();
                    break;
                
               case DownloadStatus.Failed:

                    onCompleted(status, null);
                    break;
            }
        }

        private void LoadRemoteMD5File()
        {
            md5FileContent = GameUtility.SafeReadAllText(AssetBundleUtility.GetPersistentDataPath(remoteMD5FileName));
            
            CompareMD5File();
        }

        private void CompareMD5File()
        {
            // An empty string gets past this check, but GetMD5DataList then returns null and the
            // next check reports Failed.
            if (md5FileContent == null)
            {
                Debug.Log("加载远端MD5文件错误");
                onCompleted(DownloadStatus.Failed, null);
                return;
            }
            
            Dictionary<string, MD5Data> remoteMD5List = GetMD5DataList(md5FileContent);
            Dictionary<string, MD5Data> localMD5List = GetLocalMD5File();
            
            // A list that is missing or empty ends the download as failed.
            if (remoteMD5List == null || localMD5List == null)
            {
                Debug.LogError("local md5file or remote md5file load error!");
                onCompleted(DownloadStatus.Failed, null);
                return;
            }
            
            List<MD5Data> diffList = new List<MD5Data>();
            // Only remote entries are walked, so files that exist only locally are never reported.
            // For example, remote {a:x, b:y, c:z} against local {a:x, b:w} gives [b, c].
            foreach (var d in remoteMD5List)
            {
                if (!localMD5List.ContainsKey(d.Key))
                {
                    diffList.Add(d.Value);
                }
                else if (d.Value.md5 != localMD5List[d.Key].md5)
                {
                    diffList.Add(d.Value);
                }
            }

            onCompleted(DownloadStatus.Done, diffList);
        }

        private Dictionary<string, MD5Data> GetLocalMD5File()
        {
            string localMD5FileContent = GameUtility.SafeReadAllText(AssetBundleUtility.GetPersistentDataPath(GameConfig.MD5FileName));
            return GetMD5DataList(localMD5FileContent);
        }
        
        private Dictionary<string, MD5Data> GetMD5DataList(string content)
        {
            Dictionary<string, MD5Data> md5DataList = new Dictionary<string, MD5Data>();
            if (string.IsNullOrEmpty(content))
            {
                Debug.LogError("md5 file empty!");
                return null;
            }

            // Normalizing CRLF first means the split on '\n' leaves no trailing '\r' in the size
            // field.
            content = content.Replace("\r\n", "\n");
            string[] lines = content.Split(new char[] { '\n' });
            foreach (string str in lines)
            {
                if (string.IsNullOrEmpty(str))
                    continue;
                
                string[] splitArray = str.Split(new char[] { GameConfig.CommonMapPattern });
                
                // Short lines are skipped, and any fields after the third are ignored.
                if (splitArray.Length < 3)
                {
                    Debug.LogError("md5file item length < 3 :" + str);
                    continue;
                }

                // Convert.ToInt32 throws on a non-numeric size, which aborts the whole comparison.
                MD5Data item = new MD5Data()
                {
                    name = splitArray[0],
                    md5 = splitArray[1],
                    size = Convert.ToInt32(splitArray[2])
                };

                // Assigning through the indexer means a duplicate name keeps its last line instead
                // of throwing.
                md5DataList[item.name] = item;
            }

            return md5DataList;
        }

        /// <summary>
        /// 下载完成后，将远端的MD5File 写入并替换本地的MD5File
        /// </summary>
        public static void WriteLocalMD5File()
        {
            string localMD5FilePath = AssetBundleUtility.GetPersistentDataPath(GameConfig.MD5FileName);
            // After the rename, the next comparison treats the downloaded manifest as the local
            // one.
            GameUtility.SafeRenameFile(AssetBundleUtility.GetPersistentDataPath(remoteMD5FileName), localMD5FilePath);
        }
    }
}
