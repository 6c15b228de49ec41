/*
 * Stores one GameObject's layout state, keyed by an MD5 hash of where the object sits in the
 * hierarchy. The state covers transform values, RectTransform values when present, and the
 * settings of a horizontal or vertical layout group and of a grid layout group. SetData captures
 * that state from a GameObject, GetData writes it back onto one, and Lerp blends two entries field
 * by field. The flags recorded at capture decide which groups of fields GetData applies, and the
 * hash is how SnapData matches an entry to an object.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine.UI;
[System.Serializable]
public class SnapObject
{
	/// <summary>
	/// A 32-character uppercase hex key from GetHash; empty until SetData runs.
	/// </summary>
	public string hashcode;
	public Vector3 Position;
	public Quaternion Rotation;
	public Vector3 localPosition;
	public Vector3 localScale;
	public Quaternion localRotation;
	//RectTransform component
	public Vector2 offsetMax;
	public Vector2 offsetMin;
	public Vector3 anchoredPosition3D;
	public Vector2 pivot;
	public Vector2 sizeDelta;
	public Vector2 anchorMax;
	public Vector2 anchoredPosition;
	public Vector2 anchorMin;
	/// <summary>
	/// True when the captured object had a RectTransform; GetData then applies the rect fields.
	/// </summary>
	public bool isRectInfo;
	//Relativeposition by  componetns [HorizontalOrVerticalLayoutGroup or VerticalLayoutGroup] and grid
	public bool HasHorOrVeriInfo = false ;
	public bool HasGridInfo = false;
	public float spacing;
	public bool childForceExpandWidth;
	public bool childForceExpandHeight;
	public bool childControlWidth;
	public bool childControlHeight;
	public TextAnchor childAlignment;
	public RectOffset padding;

	//GridLayoutGroup href="https://docs.unity3d.com/ScriptReference/UI.GridLayoutGroup.html"
	public int constraintCount;
	public Vector2 grid_spacing;
	
	public GridLayoutGroup.Constraint constraint;
	public GridLayoutGroup.Corner startCorner;
	public GridLayoutGroup.Axis startAxis;
	public Vector2 cellSize;
	public SnapObject ()
	{
		hashcode = "";
		isRectInfo = false;
	}
	/// <summary>
	/// The UTF-8 bytes are hashed to 16 bytes, and each byte is written as two uppercase hex
	/// digits, giving a 32-character string.
	/// </summary>
	public static String CalculateMD5Hash (string input)
	{
		// 如果输入序列可以随时间变化，请改用增量散列函数
		MD5 md5 = MD5.Create ();
		byte[] inputBytes = Encoding.UTF8.GetBytes (input);
		byte[] hash = md5.ComputeHash (inputBytes);

		// 通过使用 hash 的每字节格式字符串“X2”构造 
		// 一个 (hexadecimal string) 哈希字符串
		StringBuilder sb = new StringBuilder ();
		for (int i = 0; i < hash.Length; i++)
		{
			sb.Append (hash[i].ToString ("X2"));
		}
		return sb.ToString ();
	}
	/// <summary>
	/// Appends "_" and the name of trans, then of each ancestor up to the root, sharing one builder
	/// through the recursion; e.g. Btn under Panel under Canvas yields "_Btn_Panel_Canvas".
	/// </summary>
	public static string GetParentsStr (StringBuilder builder, Transform trans)
	{
		if (builder == null)
		{
			builder = new StringBuilder ();
		}
		if (trans != null)
		{
			builder.Append ("_");
			builder.Append (trans.name);
		}
		if (trans.parent != null)
		{
			GetParentsStr (builder, trans.parent);
		}
		return builder.ToString ();
	}
	/// <summary>
	/// The key text joins the scene name, root name, child count, sibling index, the ancestor chain
	/// and the parent name. In scene Main, Btn (no children, sibling index 2) under Panel under
	/// Canvas gives "Main_Canvas_0_2_Btn_Panel_Canvas_Panel" before hashing. Renaming, reordering,
	/// or adding or removing children changes the key, so the object no longer matches its stored
	/// entry.
	/// </summary>
	public static string GetHash (GameObject gobj)
	{
		StringBuilder str_Info = new StringBuilder ();
		str_Info.Append (gobj.scene.name);
		str_Info.Append ("_");
		str_Info.Append (gobj.transform.root.name);
		str_Info.Append ("_");
		str_Info.Append (gobj.transform.childCount.ToString ());
		str_Info.Append ("_");
		str_Info.Append (gobj.transform.GetSiblingIndex ().ToString ());
		str_Info.Append (GetParentsStr (null, gobj.transform));
		if (gobj.transform.parent != null)
		{
			str_Info.Append ("_");
			str_Info.Append (gobj.transform.parent.name);
		}


		return CalculateMD5Hash (str_Info.ToString ());
	}
	/// <summary>
	/// The entry value of the way from a (0) to b (1); switches and enums are a's.
	/// </summary>
	public static SnapObject Lerp (SnapObject a, SnapObject b, float value)
	{
		// MemberwiseClone carries over a's flags, enums, counts and hashcode; padding is the same
		// RectOffset object as a's.
		var r = (SnapObject)a.MemberwiseClone ();
		// Unity's Lerp methods clamp value to 0..1, so a value outside that range gives a's or b's
		// values.
		r.Position = Vector3.Lerp (a.Position, b.Position, value);
		r.Rotation = Quaternion.Lerp (a.Rotation, b.Rotation, value);
		r.localPosition = Vector3.Lerp (a.localPosition, b.localPosition, value);
		r.localScale = Vector3.Lerp (a.localScale, b.localScale, value);
		r.localRotation = Quaternion.Lerp (a.localRotation, b.localRotation, value);
		r.offsetMax = Vector2.Lerp (a.offsetMax, b.offsetMax, value);
		r.offsetMin = Vector2.Lerp (a.offsetMin, b.offsetMin, value);
		r.anchoredPosition3D = Vector3.Lerp (a.anchoredPosition3D, b.anchoredPosition3D, value);
		r.pivot = Vector2.Lerp (a.pivot, b.pivot, value);
		r.sizeDelta = Vector2.Lerp (a.sizeDelta, b.sizeDelta, value);
		r.anchorMax = Vector2.Lerp (a.anchorMax, b.anchorMax, value);
		r.anchoredPosition = Vector2.Lerp (a.anchoredPosition, b.anchoredPosition, value);
		r.anchorMin = Vector2.Lerp (a.anchorMin, b.anchorMin, value);
		r.spacing = Mathf.Lerp (a.spacing, b.spacing, value);
		r.grid_spacing = Vector2.Lerp (a.grid_spacing, b.grid_spacing, value);
		r.cellSize = Vector2.Lerp (a.cellSize, b.cellSize, value);
		return r;
	}
	public void SetData (GameObject gobj)
	{
		RectTransform rect = gobj.GetComponent<RectTransform> ();
		// The hash is recomputed on each capture, so it reflects the object's current place.
		hashcode = GetHash (gobj);
		//Position
		this.localPosition = gobj.transform.localPosition;
		this.localScale = gobj.transform.localScale;
		this.localRotation = gobj.transform.localRotation;
		this.Position = gobj.transform.position;
		this.Rotation = gobj.transform.rotation;

		if (rect == null)
		{
			this.isRectInfo = false;
		}
		else
		{
			this.isRectInfo = true;

			//RectTransform
			this.offsetMax = rect.offsetMax;
			this.offsetMin = rect.offsetMin;
			this.anchoredPosition3D = rect.anchoredPosition3D;
			this.pivot = rect.pivot;
			this.sizeDelta = rect.sizeDelta;
			this.anchorMax = rect.anchorMax;
			this.anchoredPosition = rect.anchoredPosition;
			this.anchorMin = rect.anchorMin;
		}
		// This finds a HorizontalLayoutGroup or VerticalLayoutGroup, both derived from this type;
		// a grid group is a separate component and is handled below.
		var list = gobj.GetComponent<HorizontalOrVerticalLayoutGroup> ();
		if (list != null)
		{
			HasHorOrVeriInfo = true;
			this.spacing = list.spacing;
			this.childForceExpandWidth = list.childForceExpandWidth;
			this.childForceExpandHeight = list.childForceExpandHeight;
			this.childControlWidth = list.childControlWidth;
			this.childControlHeight = list.childControlHeight;
			this.childAlignment = list.childAlignment;
			// A copy, so later edits to the live padding leave the snapshot as it was.
			this.padding = new RectOffset { left = list.padding.left, right = list.padding.right, top = list.padding.top, bottom = list.padding.bottom };

		}

		var grid = gobj.GetComponent<GridLayoutGroup> ();
		if (grid != null)
		{
			grid_spacing = grid.spacing;
			HasGridInfo = true;
			this.constraintCount = grid.constraintCount;
			this.constraint = grid.constraint;
			this.startCorner = grid.startCorner;
			this.startAxis = grid.startAxis;
			this.cellSize = grid.cellSize;
		}
	}

	/// <summary>
	/// Writes the stored values back in a fixed order. Local position and rotation are set first,
	/// then the world Position and Rotation, so the world values decide where the object ends up
	/// under its current parent.
	/// </summary>
	public void GetData (GameObject gobj)
	{
		//Place components
		gobj.transform.localPosition = localPosition;
		gobj.transform.localScale = localScale;
		gobj.transform.localRotation = localRotation;
		gobj.transform.position = Position;
		gobj.transform.rotation = Rotation;

		if (isRectInfo)
		{
			RectTransform rectInstance = gobj.GetComponent<RectTransform> ();
			// offsetMin/offsetMax and anchoredPosition/sizeDelta describe the same rectangle, so
			// each later assignment may change what an earlier one set; the anchors come last.
			rectInstance.offsetMax = offsetMax;
			rectInstance.offsetMin = offsetMin;
			rectInstance.anchoredPosition3D = anchoredPosition3D;
			rectInstance.pivot = pivot;
			rectInstance.sizeDelta = sizeDelta;
			rectInstance.anchorMax = anchorMax;
			rectInstance.anchoredPosition = anchoredPosition;
			rectInstance.anchorMin = anchorMin;
		}
		if (HasHorOrVeriInfo == true)
		{
			var list = gobj.GetComponent<HorizontalOrVerticalLayoutGroup> ();
			if (list != null)
			{
				list.spacing = this.spacing;
				list.childForceExpandWidth = this.childForceExpandWidth;
				list.childForceExpandHeight = this.childForceExpandHeight;
				list.childControlWidth = this.childControlWidth;
				list.childControlHeight = this.childControlHeight;
				list.childAlignment = this.childAlignment;
				// Built as a new RectOffset, mirroring the capture in SetData, so the live group
				// and this entry never hold the same object.
				list.padding = new RectOffset { left = padding.left, right = padding.right, top = padding.top, bottom = padding.bottom };

			}
		}

		if (HasGridInfo == true)
		{
			var grid = gobj.GetComponent<GridLayoutGroup> ();
			if (grid != null)
			{
				grid.constraintCount = this.constraintCount;
				grid.constraint = this.constraint;
				grid.startCorner = this.startCorner;
				grid.startAxis = this.startAxis;
				grid.cellSize = this.cellSize;
				grid.spacing = this.grid_spacing;
			}
		}
	}
}
