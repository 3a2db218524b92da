// Stand-in for the Unity engine (a plain stand-in, enough for the project's code to run):
// UI graphics, their mesh and the mesh effects.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}

namespace UnityEngine.UI
{
    public enum CanvasUpdate
    {
        Prelayout,
        Layout,
        PostLayout,
        PreRender,
        LatePreRender,
        MaxUpdateValue,
    }

    public class VertexHelper
    {
        private readonly List<UIVertex> mVertices = new List<UIVertex>();
        private readonly List<int> mIndices = new List<int>();

        public int currentVertCount => mVertices.Count;
        public int currentIndexCount => mIndices.Count;

        public void Clear()
        {
            mVertices.Clear();
            mIndices.Clear();
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i)
        {
            vertex = mVertices[i];
        }

        public void SetUIVertex(UIVertex vertex, int i)
        {
            mVertices[i] = vertex;
        }

        public void AddVert(UIVertex v)
        {
            mVertices.Add(v);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            mIndices.AddRange(new[] { idx0, idx1, idx2 });
        }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            mIndices.ForEach(index => stream.Add(mVertices[index]));
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            int start = mVertices.Count;
            mVertices.AddRange(verts);
            for (int i = start; i + 2 < mVertices.Count; i += 3)
            {
                AddTriangle(i, i + 1, i + 2);
            }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual bool raycastTarget { get; set; } = true;
        protected bool useLegacyMeshGeneration { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;

        /// <summary>Stand-in only: the vertices the last Rebuild drew, in vertex order.</summary>
        public List<UIVertex> DrawnVertices { get; } = new List<UIVertex>();

        /// <summary>
        /// Fills a fresh mesh, lets each enabled mesh effect on this object change it in component order,
        /// and keeps the vertices in DrawnVertices.
        /// </summary>
        public virtual void Rebuild(CanvasUpdate update)
        {
            // Unity rebuilds the mesh only for CanvasUpdate.PreRender and only when the geometry
            // is marked dirty. This stub rebuilds on every call, whatever the update value.
            VertexHelper vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (BaseMeshEffect effect in gameObject.mComponents.OfType<BaseMeshEffect>().ToArray())
            {
                if (effect.IsActive())
                {
                    effect.ModifyMesh(vh);
                }
            }
            DrawnVertices.Clear();
            UIVertex vertex = new UIVertex();
            for (int i = 0; i < vh.currentVertCount; i++)
            {
                vh.PopulateUIVertex(ref vertex, i);
                DrawnVertices.Add(vertex);
            }
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform.rect;
            vh.Clear();
            vh.AddVert(new UIVertex { position = new Vector3(r.x, r.y, 0f), color = color });
            vh.AddVert(new UIVertex { position = new Vector3(r.x, r.y + r.height, 0f), color = color });
            vh.AddVert(new UIVertex { position = new Vector3(r.x + r.width, r.y + r.height, 0f), color = color });
            vh.AddVert(new UIVertex { position = new Vector3(r.x + r.width, r.y, 0f), color = color });
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        private Sprite mOverrideSprite;
        private float mFillAmount = 1f;

        public Sprite sprite { get; set; }

        /// <summary>
        /// Reads back the sprite itself while no override is set.
        /// </summary>
        public Sprite overrideSprite
        {
            get { return mOverrideSprite != null ? mOverrideSprite : sprite; }
            set { mOverrideSprite = value; }
        }

        public float fillAmount
        {
            get { return mFillAmount; }
            set { mFillAmount = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Text : MaskableGraphic
    {
        private string mText = "";

        public virtual string text
        {
            get { return mText; }
            set { mText = value ?? ""; }
        }
    }

    public class Selectable : UIBehaviour
    {
    }

    public class Button : Selectable
    {
    }

    public class ScrollRect : UIBehaviour
    {
        /// <summary>
        /// A plain stored value in this stub: it is not clamped, and setting it moves no content.
        /// In Unity it is worked out from the content and viewport bounds, and setting it scrolls
        /// the content.
        /// </summary>
        public float verticalNormalizedPosition { get; set; }
    }

    public class GraphicRaycaster : UIBehaviour
    {
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        protected Shadow()
        {
        }

        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
        /// <summary>
        /// Stored as given here, while Unity's setter clamps each axis to plus or minus 600 and
        /// marks the graphic's vertices dirty.
        /// </summary>
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
        public bool useGraphicAlpha { get; set; } = true;

        public override void ModifyMesh(VertexHelper vh)
        {
            if (IsActive())
            {
                List<UIVertex> verts = new List<UIVertex>();
                vh.GetUIVertexStream(verts);
                ApplyShadowZeroAlloc(verts, effectColor, 0, verts.Count, effectDistance.x, effectDistance.y);
                vh.Clear();
                vh.AddUIVertexTriangleStream(verts);
            }
        }

        /// <summary>
        /// Appends a copy of each vertex in [start, end), then makes the original slot the shadow: moved by
        /// (x, y) and given the colour, its alpha scaled by the vertex's own when useGraphicAlpha.
        /// </summary>
        protected void ApplyShadowZeroAlloc(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            for (int i = start; i < end; i++)
            {
                UIVertex vertex = verts[i];
                verts.Add(vertex);
                vertex.position = new Vector3(vertex.position.x + x, vertex.position.y + y, vertex.position.z);
                vertex.color = new Color32(color.r, color.g, color.b, useGraphicAlpha ? (byte)(color.a * verts[i].color.a / 255) : color.a);
                verts[i] = vertex;
            }
        }
    }
}
