/*
 * Static configuration that Lua scripts can read: asset and bundle names, separator characters,
 * the client version, retry settings and server endpoints. The static constructor uses the private
 * networkType (initialised to 1) to choose the game, version and error-log hosts, their ports, and
 * whether resource patching is enabled. All of these fields are therefore set before any member of
 * the class is first used.
 */
using UnityEngine;
using System;

namespace MelmeLix {
	/// <summary>
	/// xLua attribute that exposes this class's members to Lua code.
	/// </summary>
	[XLua.LuaCallCSharp]
	public class GameConfig{
		
		//---------------------------------------------------------------------------------------
		//----------------游戏配置区域（仅游戏中需要的配置，非unity必须），有lua文件引用-------------------
		/// 给lua文件使用，研发不需修改
		public static bool isopenVideo = false;
		//---------------------------------------------------------------------------------------
		//----------------系统  配置区（非游戏内容，unity必须）-----------------------------------------
		/// 游戏名
		public const string GameName = "Landlords";
		/// 资源目录名
		public const string AssetsFolderName = "Resources";
		/// LuaScriptsFolder 目录名
		public const string LuaScriptsFolder = "LuaScripts";
		
		/// AssetBundle 名字的后缀"
		public const string AssetBundleSuffix = ".assetbundle";
		/// AssetBundle 在Resources 里的目录名
		public const string AssetBundlesFolderName = "AssetBundles";
		
		/// 资源 到 AssetBundle 的路径文件名
		public const string AssetsPathMapFileName = "AssetsMap.bytes";
		
		/// lustate文件名
		public const string LuaFilesName = "LuaFiles.bytes";
		/// MD5File文件名
		public const string MD5FileName = "MD5File.bytes";
		
		/// 非常规地图 间隔符 示例： “item0|item2|item3”
		public const char CommonMapPattern = '|';
		/// 分割符 示例： “a!b!c”
		public const char SeparatorPattern = '!';


		public static bool IsPlayedSplash = false; //游戏是否播放过启动动画
		public static bool IsUseSafeArea = true; //游戏是否开启安全区

		//外网、内网、测试区分
		/// 客户端版本(热更或更新才改)
		private static string _csVersion = "8";

		/// 版本配置文件路径
		public const string VersionName = "version.txt";
		public const string VersionTestName = "version_test.txt";
		public static bool IsDebug = false;
		public static bool IsNeiwang = false;

		/// <summary>
		/// 1外网，2测试，3论坛，4内网
		/// </summary>
		/// <remarks>2的情况下，关闭资源更新</remarks>
		private static int networkType = 1;

		/// <summary>
		/// 外网服务器
		/// </summary>
		public static string Uri;
		public static string CUri;
		public static string EUri;
		public static bool EnablePatch;//是否允许资源更新(只测试的情况下，关闭资源更新)
		public static string port; //外网服务器端口
		public static string cport; //更新服务器端口
		public static string eport; //错误日志服务器端口
		/// <summary>
		/// Port values include the leading colon, as in ":80". For a network type outside 1–4 they
		/// stay as empty strings.
		/// </summary>
		public static string GetPort()
		{
			return port;
		}
		public static string GetCPort()
		{
			return cport;
		}
		public static string GetEPort()
		{
			return eport;
		}
		/// <summary>
		/// Ports are cleared first, so an unmatched networkType leaves them empty, the host strings
		/// null and EnablePatch false.
		/// </summary>
		static GameConfig()
		{
			port = "";
			cport = "";
			eport = "";
			switch (networkType)
			{
			case 1:
				{
					IsNeiwang = false;
					Uri = "game.example";
					CUri = "version.example";
					EUri = "errorlog.example";
					// Only case 1 enables resource patching; cases 2, 3 and 4 all turn it off.
					EnablePatch = true;
					port = ":80"; //外网服务器端口
					cport = ":80"; //更新服务器端口
					eport = ":80"; //错误日志服务器端口
				}
				break;
			case 2:
				{
					IsNeiwang = false;
					Uri = "test.example";
					CUri = "version.example";
					EUri = "errorlog.example";
					//木有资源更新
					EnablePatch = false;
					port = ":80"; //外网服务器端口
					cport = ":80"; //更新服务器端口
					eport = ":80"; //错误日志服务器端口
				}
				break;
			case 3:
				{
					//测试服务器更新地址
					IsNeiwang = false;
					Uri = "203.0.113.10";
					CUri = "version.example";
					EUri = "203.0.113.10";
					//木有资源更新
					EnablePatch = false;
					port = ":80"; //外网服务器端口
					cport = ":80"; //更新服务器端口
					// Case 3 is the only branch whose error-log port is not ":80".
					eport = ":8080"; //错误日志服务器端口
				}
				break;
			case 4:
				{
					IsNeiwang = false;
					Uri = "203.0.113.20";
					CUri = "version.example";
					EUri = "errorlog.example";
					//木有资源更新
					EnablePatch = false;
					port = ":80"; //外网服务器端口
					cport = ":80"; //更新服务器端口
					eport = ":80"; //错误日志服务器端口
				}
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// This client version string is kept separately from BuildConfig.version.
		/// </summary>
		public static string GetCsVersion()
		{
			return _csVersion;
		}

		public static int GetNetworkType()
		{
			return networkType;
		}
		
		/// 默认下载次数
		public const int downloadFailCount = 3;
		
		/// 下载失败后，重新尝试下载的间隔（s）
		public const int downloadFailRetryDelay = 1;

		/// <summary>
		/// 签名KEY
		/// </summary>
		public const string Secret = @"YOUR_SIGNING_SECRET";
	}
}
