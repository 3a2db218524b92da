/*
 * In the Scene view, draws a blue outline around every UI graphic that has raycastTarget on, so
 * the areas that catch clicks can be seen.
 */
using UnityEngine; 
using UnityEngine.UI;  
  
public class DrawRaycastTargetGizmos : MonoBehaviour 
{
    /// <summary>
    /// One buffer shared by every graphic and call, so drawing allocates no new array.
    /// </summary>
    static Vector3[] fourCorners = new Vector3[4];
	
    void OnDrawGizmos()
    {
        foreach (MaskableGraphic graph in FindObjectsOfType<MaskableGraphic>())
        {
            if(graph.raycastTarget)
            {
				RectTransform rect = graph.transform as RectTransform;
	            rect.GetWorldCorners(fourCorners);
	            Gizmos.color = Color.blue;
	            // GetWorldCorners fills the corners in clockwise order from bottom-left, and (i +
	            // 1) % 4 joins corner 3 back to corner 0 to close the outline.
	            for (int i = 0; i < 4; i++)
	                Gizmos.DrawLine(fourCorners[i], fourCorners[(i + 1) % 4]);
            }
        }
    }
}
