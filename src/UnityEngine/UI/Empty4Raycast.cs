/*
 * Builds an empty mesh, so the graphic draws nothing yet keeps its rect for raycasts.
 */
using UnityEngine;

namespace UnityEngine.UI
{
	public class Empty4Raycast : MaskableGraphic
	{
		protected Empty4Raycast()
		{
			useLegacyMeshGeneration = false;
		}

		protected override void OnPopulateMesh(VertexHelper toFill)
		{
			toFill.Clear();
			return;
		}
	}
}
