/*
 * Tests whether a UI raycast at the current mouse position hits a transform's GameObject, or any
 * of its descendants. IsContainsChild recurses depth-first, and each IsContains call builds and
 * runs a fresh RaycastAll.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using XLua;

[LuaCallCSharp]
public class UIUtility
{
    public static bool IsContains(Transform transform)
    {
        PointerEventData pointEventData = new PointerEventData(EventSystem.current);
        pointEventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> list = new List<RaycastResult>();
        EventSystem.current.RaycastAll(pointEventData, list);

        for (int i = 0; i < list.Count; i++)
        {
            if(transform.gameObject == list[i].gameObject)
            {
                return true;
            }
        }

        return false;
    }

    public static bool IsContainsChild(Transform root)
    {
        if (IsContains(root))
            return true;

        // Recursion returns at the first hit, so later children are never tested once one matches.
        for(int i = 0; i < root.childCount; i++)
        {
            if (IsContainsChild(root.GetChild(i)))
                return true;
        }

        return false;
    }
}
