/*
 * Extends UniWebView so that each of its events can be subscribed and later cleared in one call.
 * Every Add method subscribes the delegate to its event and records it in a matching private list.
 * The RemoveAll method for that event unsubscribes each recorded delegate and empties the list,
 * leaving handlers attached in other ways in place. It also offers a lookup in a message's
 * arguments and a UUID helper, and the class carries CSharpCallLua for Lua use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[XLua.CSharpCallLua]
public class CustomUniWebView : UniWebView {

	/// <summary>
	/// Each list holds, in order and with duplicates, only the delegates added through this class's
	/// methods.
	/// </summary>
	private List<PageStartedDelegate> pageStartedList = new List<PageStartedDelegate>();
	private List<PageFinishedDelegate> pageFinishedList = new List<PageFinishedDelegate>();
	private List<PageErrorReceivedDelegate> pageErrReceivedList = new List<PageErrorReceivedDelegate>();
	private List<MessageReceivedDelegate> messageReceivedList = new List<MessageReceivedDelegate>();
	private List<ShouldCloseDelegate> shouldCloseList = new List<ShouldCloseDelegate>();
	private List<KeyCodeReceivedDelegate> keyCodeReceivedList = new List<KeyCodeReceivedDelegate>();
	private List<OrientationChangedDelegate> orientationChangedList = new List<OrientationChangedDelegate>();

	/// <summary>
	/// Add and RemoveAll work as a pair; a delegate removed some other way stays in the list, and
	/// the later -= for it does nothing.
	/// </summary>
	public void AddPageStartedListener(PageStartedDelegate action)
	{
		OnPageStarted += action;
		pageStartedList.Add(action);
	}
	/// <summary>
	/// A delegate added twice appears twice in the list, so both subscriptions are removed; the
	/// emptied list then starts fresh for the next round.
	/// </summary>
	public void RemoveAllStartedListener()
	{
		foreach(PageStartedDelegate p in pageStartedList)
		{
			OnPageStarted -= p;
		}
		pageStartedList.Clear();
	}

	public void AddPageFinishedListener(PageFinishedDelegate action)
	{
		OnPageFinished += action;
		pageFinishedList.Add(action);
	}
	public void RemoveAllPageFinishedListener()
	{
		foreach(PageFinishedDelegate p in pageFinishedList)
		{
			OnPageFinished -= p;
		}
		pageFinishedList.Clear();
	}

	public void AddPageErrReceivedListener(PageErrorReceivedDelegate action)
	{
		OnPageErrorReceived += action;
		pageErrReceivedList.Add(action);
	}
	public void RemoveAllPageErrReceivedListener()
	{
		foreach(PageErrorReceivedDelegate p in pageErrReceivedList)
		{
			OnPageErrorReceived -= p;
		}
		pageErrReceivedList.Clear();
	}

	public void AddMessageReceivedListener(MessageReceivedDelegate action)
	{
		OnMessageReceived += action;
		messageReceivedList.Add(action);
	}
	public void RemoveAllMessageReceivedListener()
	{
		foreach(MessageReceivedDelegate m in messageReceivedList)
		{
			OnMessageReceived -= m;
		}
		messageReceivedList.Clear();
	}
	public void AddShouldCloseListener(ShouldCloseDelegate action)
	{
		OnShouldClose += action;
		shouldCloseList.Add(action);
	}
	public void RemoveAllShouldCloseListener()
	{
		foreach(ShouldCloseDelegate s in shouldCloseList)
		{
			OnShouldClose -= s;
		}
		shouldCloseList.Clear();
	}

	public void AddKeyCodeReceivedListener(KeyCodeReceivedDelegate action)
	{
		OnKeyCodeReceived += action;
		keyCodeReceivedList.Add(action);
	}
	public void RemoveAllKeyCodeReceivedListener()
	{
		foreach(KeyCodeReceivedDelegate k in keyCodeReceivedList)
		{
			OnKeyCodeReceived -= k;
		}
		keyCodeReceivedList.Clear();
	}

	public void AddOrientationChangedListener(OrientationChangedDelegate action)
	{
		OnOrientationChanged += action;
		orientationChangedList.Add(action);
	}
	public void RemoveAllOrientationChangedListener()
	{
		foreach(OrientationChangedDelegate o in orientationChangedList)
		{
			OnOrientationChanged -= o;
		}
		orientationChangedList.Clear();
	}

	/// <summary> 
	/// 从UniWebViewMessage对象的Args获取指定key参数
	/// </summary> 
	/// <param name="key">key.</param> 
	/// <returns>返回一个字符串</returns> 
	public string GetValueByKey(UniWebViewMessage message, string key) {
		// Reads Args through its indexer with no check that key is present.
		return message.Args [key];
	}

	/// <summary>
	/// 生成UUID
	/// </summary>
	/// <returns></returns>
	public string GenUUID() {
        // The "N" format gives 32 hex digits with no hyphens or braces.
        return Guid.NewGuid().ToString("N");
    }
}
