using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets draw order once in Start, so later changes to m_Order have no effect.
/// </summary>
public class UIDepth : MonoBehaviour {

	public int m_Order;
	public bool m_IsUI=true;
	// Use this for initialization
	void Start () {
		
		if (m_IsUI) {
			Canvas canvase=GetComponent<Canvas>();
			if(canvase==null)
			{
				canvase=gameObject.AddComponent<Canvas>();
				// A nested canvas needs its own raycaster for its children to take pointer events.
				gameObject.AddComponent<GraphicRaycaster>();
			}
			// Without overrideSorting, sortingOrder is ignored and the parent canvas order
			// applies.
			canvase.overrideSorting = true;
			canvase.sortingOrder = m_Order;
		}else{
		
			// Inactive children are not included.
			Renderer[] renders=this.GetComponentsInChildren<Renderer>();
			foreach (Renderer render in renders) {
				render.sortingOrder=m_Order;
			}
		}

		
	}


}
