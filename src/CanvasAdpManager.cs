/*
 * Fits a canvas to the device screen on Start in three steps. It sets the CanvasScaler match from
 * the screen's aspect against the reference resolution. It then applies a layout snapshot, chosen
 * by the screen's width-to-height ratio, to the whole hierarchy. When enabled, it shrinks the
 * children's heights to leave out the safe-area inset. The snapshot is picked through AdpConfig,
 * which maps the ratio to a band, and is loaded as SnapData from Snapshot/<band>.asset.
 */
using UnityEngine;
using MelmeLix;
using UnityEngine.UI;
using System.Text;

[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(CanvasScaler))]
public class CanvasAdpManager :MonoBehaviour
{
	public bool useSaveArea = false;
	protected Canvas m_canvas = null;
	protected CanvasScaler m_scaler = null;
	protected SnapData m_SnapDataInstance = null;
	void Awake ()
	{
		m_canvas = GetComponent<Canvas> ();
		m_scaler = GetComponent<CanvasScaler> ();
	}
	void Start ()
	{
		CalculateCanvasMatch ();
		MakeAdpWithSnapshot ();
		SetSafeArea ();
	}
	void SetSafeArea ()
	{
		if (this.useSaveArea == false)
		{
			return;
		}
		if (MelmeLix.GameConfig.IsUseSafeArea == false)
		{
			return;
		}
		// The inset counts all screen height outside the safe area, top and bottom together; both
		// this component's flag and GameConfig.IsUseSafeArea must be true to get here.
		var statusBarHeight = Screen.height - Screen.safeArea.height;
		foreach (RectTransform child in transform)
		{
			// A child named UIRt is not resized itself; its direct children are resized instead.
			if (child.name == "UIRt")
			{
				foreach (RectTransform child2 in child)
				{
					// Shrinks each height by the share of the screen the inset takes, e.g. 1000
					// tall on a 1920 screen with an 88-pixel inset becomes 1000 - 88000/1920 ≈ 954.2.
					var offsetMax = child2.rect.height - (child2.rect.height * statusBarHeight) / Screen.height;
					child2.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, offsetMax);
					
				}
			}
			else
			{
				var offsetMax = child.rect.height - (child.rect.height * statusBarHeight) / Screen.height;
				child.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, offsetMax);
			}
			
			
		}
		
	}
	void CalculateCanvasMatch ()
	{
		var refer = m_scaler.referenceResolution;
		var screen = Vector2.zero;
		screen.x = Screen.width;
		screen.y = Screen.height;
		var rate_x = refer.x / screen.x;
		var rate_y = refer.y / screen.y;
		// match = 0.5 - (rate_x - rate_y) / 2; e.g. a 1080x1920 reference on a 1080x2340 screen
		// gives rate_x 1, rate_y about 0.82 and match about 0.41, leaning toward width.
		var match = -(rate_x - rate_y) / 2 + 0.5f;
		m_scaler.matchWidthOrHeight = match;
	}
	public SnapData GetSnapInstance ()
	{
		// The ratio times 100, then floored: 1080x2340 gives 46.15, then 46.
		var rate = 1.0f * Screen.width / Screen.height * 100f;
		rate = Mathf.Floor (rate);
		var snap = AdpConfig.GetInstance ().GetConfig (rate);
		if (snap == null)
		{
			Debug.Log ("Not find ssss");
		}
		// Runs even when snap is null, which builds the path "Snapshot/.asset".
		return ResourceManager.Instance.LoadAsset (new StringBuilder ().Append ("Snapshot/").Append (snap).Append (".asset").ToString ()) as SnapData;
	}
	public void MakeAdpWithSnapshot ()
	{
	   
		var snap = GetSnapInstance ();
		if (snap == null)
		{
			return;
		}
		m_SnapDataInstance = snap;
		// Starts at the scene root, not at this canvas, so every object under that root is checked
		// against the snapshot.
		Transform root = this.transform.root;
		ResetWithSnapshot (root, snap);
	}
	private void ResetWithSnapshot (Transform root, SnapData instance)
	{
		instance.GetSnapData (root.gameObject);
		for (int i = 0; i < root.childCount; i++)
		{
			Transform son = root.GetChild (i);
			ResetWithSnapshot (son, instance);
		}
	}
}
