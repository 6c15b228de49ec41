/*
 * Compile-time build constants: the program version, the app download address shown when the
 * server cannot be reached, and the resource download addresses for the live and test
 * environments.
 */
using UnityEngine;

namespace MelmeLix{
	public class BuildConfig{
		
		//---------------------------------------------------------------------------------------
		//----------------------------------程序员配置区域-----------------------------------------
		public const string version = "1.0.1"; //强更1.0.0 热更 1.0.1
		/// App的下载链接，在连不上服务器时，弹出该链接，提示玩家本地下载
		public const string app_download_url = "http://download.example/joinroom/";
		/// Res的下载链接，当连接上服务器时，提示玩家，去指定链接下载
		public const string res_download_url = "http://res.example";
		/// 测试环境
		public const string res_download_url_test = "https://res-test.example";

	}


}
