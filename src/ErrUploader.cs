/*
 * Reports error text to a remote server as an HTTP GET, tagged with a player ID read from the Lua
 * globals. GetInstance builds a persistent object on first use, and each report runs as its own
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using MelmeLix;

public class ErrUploader : MonoBehaviour
{
	public static ErrUploader Instance;

	public LuaEnv luaEnv;

	private string playerId;

	public string PlayerId
	{
		get
		{
			if (string.IsNullOrEmpty(playerId))
			{
				// Cached once non-empty, so later changes to the Lua global are not picked up.
				playerId = luaEnv.Global.Get<string>("PLAYER_ID");
			}
			return playerId;
		}
	}

	public string curErrMsg = "";

	private void Awake()
    {
		Instance = this;
		luaEnv = XLuaManager.Instance.GetLuaEnv();
		DontDestroyOnLoad(this);
    }

	public static ErrUploader GetInstance()
    {
		if (Instance == null)
        {
			GameObject go = new GameObject();
			go.AddComponent<ErrUploader>();
			go.name = "ErrUploader";
		}
		return Instance;
	}

	public void UploadErrMsg(string errMsg)
    {
		StartCoroutine(UploadErrMsgReal(errMsg));
    }


	IEnumerator UploadErrMsgReal(string errMsg)
	{
		if (string.IsNullOrEmpty(errMsg))
		{
			yield break;
		}
		errMsg = "[Player_ID = " + PlayerId + "]  " + errMsg;
		// Only an immediate repeat of the same tagged text is skipped.
		if (errMsg == curErrMsg)
		{
			yield break;
		}
		curErrMsg = errMsg;
		WWW www = new WWW("http://" + GameConfig.EUri + GameConfig.GetEPort() + "/error?err=" + System.Uri.EscapeDataString(errMsg));
		yield return www;
		if (www.error == null)
		{
			print("upload err ok!");
		}
	}
}
