/*
 * Serializable UnityEvent that carries pointer event data, so handlers can be assigned in the
 * Inspector.
 */
using System;
using UnityEngine.UI;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Assertions;

using UnityEngine.EventSystems;

[Serializable]
public class TouchEvent : UnityEvent<PointerEventData>
{
}
