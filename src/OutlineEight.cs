/*
 * Draws a text graphic with eight offset outline copies and an optional drop shadow. Each pass
 * recolours and shifts the newest block of vertices in place and appends an unchanged copy after
 * it, so earlier blocks draw underneath and the last block is the text. N vertices become 9N, or
 * 10N with AddShadow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds an outline to a graphic using 8 scaled pseudo shadows.
/// Modified to allow for a drop shadow.
/// </summary>
[AddComponentMenu("UI/ToJ Effects/OutlineEight", 0)]
[RequireComponent(typeof(Text))]
public class OutlineEight : Shadow
{
    /// <summary>
    /// When true, the drop shadow is made first, so it sits under all eight outline copies.
    /// </summary>
    public bool AddShadow = false;
    public Color32 ShadowColor;
    public Vector2 ShadowOffset;
    public float ShadowScale = 1.0f;

    protected OutlineEight()
    { }

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        List<UIVertex> verts = new List<UIVertex>();
        vh.GetUIVertexStream(verts);
        int start = 0;
        int end = 0;

        if (AddShadow)
        {
            start = end;
            end = verts.Count;
            ApplyShadow(verts, ShadowColor, start, verts.Count, ShadowOffset.x, ShadowOffset.y);
        }

        // Only the four diagonals run here; 0.707 keeps their shift near the straight ones' length
        // when the x and y distances match.
        for (int i = -1; i <= 1; i++)
        {
            for (int j = -1; j <= 1; j++)
            {
                if (i != 0 && j != 0)
                {
                    // Each pass targets only the block the previous pass appended.
                    start = end;
                    end = verts.Count;
                    ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, i * effectDistance.x * 0.707f, j * effectDistance.y * 0.707f);
                }
            }
        }

        start = end;
        end = verts.Count;
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, - effectDistance.x, 0);

        start = end;
        end = verts.Count;
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, effectDistance.x, 0);

        start = end;
        end = verts.Count;
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, 0, -effectDistance.y);

        start = end;
        end = verts.Count;
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, 0, effectDistance.y);
        // The expanded list replaces the mesh; list order is draw order.
        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
    }

    protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
    {
        UIVertex vt;

        var neededCapacity = verts.Count * 2;
        if (verts.Capacity < neededCapacity)
            verts.Capacity = neededCapacity;

        for (int i = start; i < end; ++i)
        {
            vt = verts[i];

            Vector3 v = vt.position;

            // Within each six-vertex quad, positions 1–3 shift right and the others left;
            // positions 2–4 shift down and the others up, each by ShadowScale.
            int indexInQuad = i % 6;

            verts.Add(vt);

            if (indexInQuad <= 3 && indexInQuad > 0)
            {
                v.x += ShadowScale;
            }
            else
            {
                v.x -= ShadowScale;
            }

            if (indexInQuad <= 4 && indexInQuad > 1)
            {
                v.y -= ShadowScale;
            }
            else
            {
                v.y += ShadowScale;
            }

            v.x += x;
            v.y += y;

            vt.position = v;
            var newColor = color;
            if (useGraphicAlpha)
            {
                byte targetAlpha = newColor.a;
                // Scales the shadow alpha by the vertex alpha: 200 with a vertex alpha of 128
                // gives 100.
                newColor.a = (byte)(targetAlpha * verts[i].color.a / 255);
            }
            vt.color = newColor;
            verts[i] = vt;
        }
    }
}
