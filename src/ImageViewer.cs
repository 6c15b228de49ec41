/*
 * Lays out the Image children as a carousel: the selected item sits at the origin, and each other
 * item is offset, scaled, rotated and faded by its index distance from the selection. A drag
 * shifts that distance by a fraction, and ending the drag moves the selection by the rounded drag
 * and eases the leftover fraction back to zero over fixed-update steps. Flush re-collects the
 * nodes when children change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using XLua;

[LuaCallCSharp(XLua.GenFlag.No)]
public class ImageViewer : MonoBehaviour, IDragHandler, IEndDragHandler
{
	public enum LayoutType
	{
		Horizontal,
		Vertical
	}

	public class ChangeEvent : UnityEvent<int> { }
	public ChangeEvent OnValueChanged;

	public LayoutType type;

	public float posOffset = 0.2f;
	public float scaleOffset = 0.1f;
	public float animTime = 0.2f;

	private Node[] nodes;
	private int currentIndex;
	public Vector3 angleOffset;
	public Color colorOffset;
	int max;
	float weight;
	public int Value
	{
		get { return currentIndex; }
		set
		{
			// With no nodes, max - 1 is -1, so the upper bound is held at 0.
			currentIndex = Mathf.Clamp(value, 0, max - 1 < 0 ? 0 : max - 1);
			if (OnValueChanged != null)
				OnValueChanged.Invoke(currentIndex);
		}
	}

	public void SetIndex(int index) {
		Value = index;
		UpdateValues(0f);
	}


	public void SetIndexAnimation(int index, float time = 0.2f) {
		StartCoroutine(DoAnimation(index, time));
	}

	IEnumerator DoAnimation(int index,float time) {
		float start = Value;
		float end = index;
		float value = end - start;
		// For example, 0.2 s at a 0.02 s fixed step gives 10 steps; a time shorter than one step
		// goes straight to SetIndex.
		int steps = (int)(time / Time.fixedDeltaTime);
		for (int i = 0; i < steps; i++)
		{
			float shift = Mathf.Lerp(0, value, 1.0f *  i / steps);
			UpdateValues(-shift);
			Debug.Log(shift);
			yield return new WaitForFixedUpdate();
		}
		SetIndex(index);
	}

	public void Flush() {
		nodes = Node.CreateNodes(transform);
		max = nodes.Length;
		UpdateValues(0f);
	}

	void Init()
    {
		nodes = Node.CreateNodes(transform);
		max = nodes.Length;
		SetIndex(0);
		OnValueChanged = new ChangeEvent();
    }

	private void UpdateValues(float value)
    {
		for (int i = 0; i < max; i++)
		{
			// Signed distance from the selection plus the drag shift; item 3 with selection 1 and
			// shift -0.5 gives 1.5.
			float offset = i - currentIndex + value;
			var node = nodes[i];
			// Color, and through it the group alpha, falls by colorOffset per unit of distance; a
			// node whose alpha reaches zero is deactivated.
			node.image.color = node.InitColor - colorOffset  * Mathf.Abs(offset);
			if (node.group != null)
			{
				node.group.alpha = node.image.color.a;
			}
			node.transform.gameObject.SetActive(node.group.alpha > 0);
			if (node.transform.gameObject.activeSelf)
			{
				switch (type)
				{
					case LayoutType.Horizontal:
						node.transform.localPosition = Vector3.right * posOffset * offset;
						break;
					case LayoutType.Vertical:
						node.transform.localPosition = Vector3.up * posOffset * offset;
						break;
				}
				node.transform.localScale = Vector3.one * (1 + scaleOffset * Mathf.Abs(offset));
				node.transform.localEulerAngles = node.InitAngle + angleOffset * offset;
				// The node nearest the visual center is moved last among its siblings so it draws
				// on top.
				if (currentIndex - Mathf.RoundToInt(value) == i)
				{
					node.transform.SetAsLastSibling();
				}
				if(node.group != null)
                    node.group.interactable = i == currentIndex;
			}
		}
	}

	private void Awake()
	{
		Init();
	}

	void Start()
    {
    }

	public void OnDrag(PointerEventData eventData)
	{
		float screenSize = type == LayoutType.Horizontal ? Screen.width : Screen.height;		
		// Drag is measured in quarter-screens, so dragging a quarter of the screen moves one item.
		Vector2 drag = (eventData.position - eventData.pressPosition) / (screenSize / 4);
		if (type == LayoutType.Horizontal)
        {
			weight = drag.x;
			UpdateValues(weight);
		}
        else
        {
			weight = drag.y;
			UpdateValues(weight);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
    {
		// A positive weight lowers the index. Example: weight 1.3 rounds to 1, so Value drops by 1
		// and the leftover 0.3 is eased to zero, starting from where the drag left the items.
		Value += -Mathf.RoundToInt(weight);
		float start = Value - weight;
		float end = Value - Mathf.RoundToInt(weight);
		float value = start - end;
		StartCoroutine(PlayAnimation(value, 0, animTime));
		Debug.Log("Start:" + start);
		Debug.Log("End:" + end);
	}

	IEnumerator PlayAnimation(float start,float end,float time)
    {
		int steps = (int)(time / Time.fixedDeltaTime);
		for (int i = 0; i < steps; i++)
		{
			float shift = Mathf.Lerp(start, end, 1.0f * i / steps);
			UpdateValues(-shift);
			yield return new WaitForFixedUpdate();
		}
		UpdateValues(-end);
    }

	public class Node
    {
		public Vector3 InitPosition;
		public Vector3 InitLocalScale;
		public Vector3 InitAngle;
		public Color InitColor;
		public Transform transform;
		public Image image;
		public CanvasGroup group;
		public Node(Image image)
        {
			this.image = image;
			this.transform = image.transform;
			InitPosition = transform.localPosition;
			InitLocalScale = transform.localScale;
			InitAngle = transform.localEulerAngles;
			// A CanvasGroup is added when absent, so alpha and interactability can be set per
			// item.
			group = image.GetComponent<CanvasGroup>();
			if (group == null)
			{
				group = image.gameObject.AddComponent<CanvasGroup>();
			}
			if (image == null)
			{
				InitColor = Color.white;
				return;
			}
			InitColor = image.color;
        }
		/// <summary>
		/// Only direct children with an Image become nodes, in child order.
		/// </summary>
		public static Node[] CreateNodes(Transform root)
        {
			List<Node> nodes = new List<Node>();
			for (int i = 0; i < root.childCount; i++)
			{
				var image = root.GetChild(i).GetComponent<Image>();
				if (image != null)
				{
					nodes.Add(new Node(image));
				}
			}
			return nodes.ToArray();
		}
    }
}
