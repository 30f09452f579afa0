// Stand-in for NGUI 3's layout helpers: UIAnchor, UIStretch (kept state, run once), UITable (lays out its children), UIScrollView.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
	public GameObject container;
	public bool runOnlyOnce = true;
	public Vector2 relativeOffset = Vector2.zero;

	/// <summary>
	/// Only switches itself off when runOnlyOnce is set; unlike NGUI's UIAnchor, it never moves the
	/// object to its place.
	/// </summary>
	void Update() { if (runOnlyOnce) enabled = false; }
}

public class UIStretch : MonoBehaviour
{
	public enum Style { None, Horizontal, Vertical, Both, BasedOnHeight, FillKeepingRatio, FitInternalKeepingRatio }

	public Camera uiCamera;
	public GameObject container;
	public Style style = Style.None;
	public bool runOnlyOnce = true;
	public Vector2 relativeSize = Vector2.one;

	/// <summary>
	/// Like the anchor here, it never resizes anything.
	/// </summary>
	void Update() { if (runOnlyOnce) enabled = false; }
}

public class UITable : MonoBehaviour
{
	public int columns = 0;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;

	public void Reposition()
	{
		float x = 0f, y = 0f, rowHeight = 0f;
		int col = 0;
		foreach (Transform t in transform)
		{
			if (hideInactive && !t.gameObject.activeInHierarchy) continue;
			UIWidget w = t.GetComponent<UIWidget>();
			float width = w != null ? w.width : 0f, height = w != null ? w.height : 0f;
			t.localPosition = new Vector3(x + padding.x, y - padding.y, t.localPosition.z);
			x += width + padding.x * 2f;
			rowHeight = Mathf.Max(rowHeight, height + padding.y * 2f);
			if (columns > 0 && ++col >= columns)
			{
				col = 0;
				x = 0f;
				y -= rowHeight;
				rowHeight = 0f;
			}
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	Vector3 mStart;

	void Awake() { mStart = transform.localPosition; }

	public void ResetPosition() { transform.localPosition = mStart; }
}
