/*
 * Implements IAppDownloadListener so that each download and install state reported through it
 * writes a fixed line to the Unity log, while the idle callback does nothing. The PangolinManager
 * given to the constructor is stored in a field.
 */
using UnityEngine;
using ByteDance.Union;

internal class AppDownloadListener : IAppDownloadListener
{
	PangolinManager instance;
	public AppDownloadListener(PangolinManager instance)
	{
		this.instance = instance;
	}

	public void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName)
	{
		Debug.Log("下载中，点击下载区或者暂停");
	}

	public void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName)
	{
		Debug.Log("下载失败，点击下载区域重新下载");
	}

	public void OnDownloadFinished(long totalBytes, string fileName, string appName)
	{
		Debug.Log("下载完成，点击下载区域重新下载");

	}

	public void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName)
	{
		Debug.Log("下载暂停点击下载区域继续");

	}

	public void OnIdle()
	{
	}

	public void OnInstalled(string fileName, string appName)
	{
		Debug.Log("安装完成，点击下载区域打开");
	}
}
