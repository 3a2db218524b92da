/*
 * Keeps this object's uniform scale tied to a target rect's width, including in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class GridScaleFit : MonoBehaviour {
	public RectTransform TargetRect; //拉伸目标
	public float OriginalWidth; //原始宽度

	public RectTransform m_Rect;
	void Start () {
		m_Rect = GetComponent<RectTransform> ();
	}
	
	void Update () {
		if (TargetRect && OriginalWidth!=0 && m_Rect) {
			// A width of 200 over 100 gives scale 2.
			transform.localScale = Vector3.one*TargetRect.sizeDelta.x / OriginalWidth;
		}
	}
}
