/*
 * Recolors each vertex of a Text mesh with a vertical gradient, from bottomColor at the lowest
 * vertex to topColor at the highest. ModifyMesh first copies the vertices out to find the height
 * range. It then maps each vertex's height to a 0–1 position and asks CenterColor for that
 * vertex's color. center sets where the midpoint color falls: below it the gradient blends from
 * bottomColor to the midpoint color, and above it from the midpoint color to topColor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/TextGradient")]
[RequireComponent(typeof(Text))]
public class TextGradient : BaseMeshEffect
{
    public Color32 topColor = Color.white;
    public Color32 bottomColor = Color.black;
    [Range(0f, 1f)]
    public float center = 0.5f;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        
        int count = vh.currentVertCount;

        // Empty text has no vertices to color, and the reads of vertexs[0] below need at least one
        // vertex.
        if (count == 0)
            return;

        var vertexs = new List<UIVertex>();
        for (int i = 0; i < count; i++)
        {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, i);
            vertexs.Add(vertex);
        }

        float maxY = vertexs[0].position.y;
        float minY = vertexs[0].position.y;

      

        // Both bounds start at the first vertex, so a value above maxY can never also be below
        // minY, and else-if still finds both bounds.
        for (int i = 1; i < count; i++)
        {
            float y = vertexs[i].position.y;
            if (y > maxY)
            {
                maxY = y;
            }
            else if (y < minY)
            {
                minY = y;
            }
        }

        float height = maxY - minY;

        

        for (int i = 0; i < count; i++)
        {
            UIVertex vertex = vertexs[i];
            // Normalises the height, e.g. with minY 10 and maxY 30 a vertex at 25 gives (25 - 10)
            // / 20 = 0.75.
            var matchColor = CenterColor(bottomColor, topColor, (vertex.position.y - minY) / height);

            vertex.color = matchColor;

            
            vh.SetUIVertex(vertex, i);
        }

        

    }

    Color32 CenterColor(Color32 bc, Color32 tc, float time)
    {

        // At either end of the range the whole mesh takes one color, which also avoids dividing by
        // center or by 1 - center when either is zero.
        if (center == 0)
        {
            return bc;
        }
        else if (center == 1)
        {

            return tc;
        }

        // The even mix of the two colors, reached exactly where time equals center.
        Color32 centerColor = Color32.Lerp(bottomColor, topColor, 0.5f);

        

        Color32 match=tc;
        if (time < center)
        {
            // With center 0.5, a time of 0.25 gives 0.25 / 0.5 = 0.5, halfway from bottomColor to
            // the midpoint color.
            match = Color32.Lerp(bottomColor, centerColor, time / center);
        }
        else
        {
            // With center 0.7, a time of 0.85 gives (0.85 - 0.7) / 0.3 = 0.5, halfway from the
            // midpoint color to topColor.
            match = Color32.Lerp(centerColor, topColor, (time - center) / (1 - center));
        }

        return match;
    }
}
