/*
 * Sends error-level log output to a remote /error endpoint. Awake subscribes HandleLog to
 * Application.logMessageReceived and sets the static Instance. Each assert, error or exception
 * message is formatted with its stack trace and sent by a coroutine as a URL-escaped query
 * parameter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CSharpErrUploader : MonoBehaviour
{
    public static CSharpErrUploader Instance;

    public string curErrMsg = "";
    void HandleLog(string logString, string stackTrace, LogType type)
    {
        string tmpMsg = "";
        if (string.IsNullOrEmpty(logString) && string.IsNullOrEmpty(stackTrace))
            return;

        switch (type)
        {
            case LogType.Assert:
                tmpMsg = string.Format("Assert: {0}\nstack trace: {1}", logString, stackTrace);
                break;
            case LogType.Error:
                tmpMsg = string.Format("Error: {0}\nstack trace: {1}", logString, stackTrace);
                break;
            case LogType.Exception:
                tmpMsg = string.Format("Exception: {0}\nstack trace: {1}", logString, stackTrace);
                break;
        }

        // Warnings and plain log messages leave tmpMsg empty and are not sent.
        if (tmpMsg.Length > 0)
        {
            StartCoroutine(UploadErrMsgReal(tmpMsg));
        }
    }
    void Awake()
    {
        Application.logMessageReceived += HandleLog;
        Instance = this;
        DontDestroyOnLoad(this);
    }
    /// <summary>
    /// AddComponent runs Awake at once on the new active object, so Instance is set by the time it
    /// is returned.
    /// </summary>
    public static CSharpErrUploader GetInstance()
    {
        if(Instance == null)
        {
            GameObject go = new GameObject();
            go.AddComponent<CSharpErrUploader>();
            go.name = "CSharpErrUploader";
        }
        return Instance;
    }
    IEnumerator UploadErrMsgReal(string errMsg)
    {
        if (string.IsNullOrEmpty(errMsg))
            yield break;
        // Only a message equal to the one sent just before is skipped, so two alternating errors
        // are each sent every time.
        if (errMsg == curErrMsg)
            yield break;
        else
            curErrMsg = errMsg;
        string err = System.Uri.EscapeDataString(errMsg);
        string errorInfo = "http://" + MelmeLix.GameConfig.EUri + MelmeLix.GameConfig.GetEPort() + "/error"+"?err=" + err;
        WWW www = new WWW(errorInfo);
        yield return www;
    }
}
