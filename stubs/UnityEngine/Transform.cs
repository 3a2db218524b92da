// Stand-in for the Unity engine (a plain stand-in, enough for the project's code to run):
// Transform and RectTransform, without rotation.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();
        internal Vector3 mLocalPosition;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return mParent; }
            set { SetParent(value); }
        }

        public int childCount => mChildren.Count;
        public Transform GetChild(int index) => mChildren[index];
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 localPosition
        {
            get { return GetLocalPosition(); }
            set { SetLocalPosition(value); }
        }

        internal virtual Vector3 GetLocalPosition() => mLocalPosition;

        internal virtual void SetLocalPosition(Vector3 value)
        {
            mLocalPosition = value;
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        /// <summary>
        /// Keeps the local values either way; OnEnable/OnDisable follow when the active state changes.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            for (Transform t = parent; t is object; t = t.mParent)
            {
                if (ReferenceEquals(t, this))
                {
                    return;
                }
            }
            if (ReferenceEquals(parent, mParent))
            {
                return;
            }
            // The worldPositionStays argument is never read. Unity, given true, changes the local
            // position, rotation and scale so that the world ones stay the same, while this stub
            // leaves them as they are.
            bool wasActive = gameObject.activeInHierarchy;
            mParent?.mChildren.Remove(this);
            mParent = parent;
            parent?.mChildren.Add(this);
            if (wasActive != gameObject.activeInHierarchy)
            {
                PlayMode.HierarchyActiveChanged(gameObject, !wasActive);
            }
        }
    }

    public sealed class RectTransform : Transform
    {
        public enum Edge
        {
            Left,
            Right,
            Top,
            Bottom,
        }

        private Vector2 mAnchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 mAnchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 mAnchoredPosition;
        private Vector2 mSizeDelta = new Vector2(100f, 100f);

        internal RectTransform()
        {
        }

        public Vector2 anchorMin { get { return mAnchorMin; } set { mAnchorMin = value; } }
        public Vector2 anchorMax { get { return mAnchorMax; } set { mAnchorMax = value; } }
        public Vector2 anchoredPosition { get { return mAnchoredPosition; } set { mAnchoredPosition = value; } }
        public Vector2 sizeDelta { get { return mSizeDelta; } set { mSizeDelta = value; } }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// Around the pivot: sizeDelta, plus the parent's size where the anchors stretch.
        /// </summary>
        public Rect rect
        {
            get
            {
                RectTransform parentRect = mParent as RectTransform;
                Vector2 size = parentRect is null ? mSizeDelta : mSizeDelta + parentRect.rect.size * (mAnchorMax - mAnchorMin);
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        /// <summary>
        /// Where the anchors put the pivot in the parent's space, before anchoredPosition.
        /// </summary>
        private Vector2 AnchorReference()
        {
            RectTransform parentRect = mParent as RectTransform;
            if (parentRect is null)
            {
                return Vector2.zero;
            }
            Rect area = parentRect.rect;
            return area.min + area.size * (mAnchorMin + (mAnchorMax - mAnchorMin) * pivot);
        }

        internal override Vector3 GetLocalPosition()
        {
            Vector2 position = AnchorReference() + mAnchoredPosition;
            return new Vector3(position.x, position.y, mLocalPosition.z);
        }

        internal override void SetLocalPosition(Vector3 value)
        {
            mAnchoredPosition = (Vector2)value - AnchorReference();
            mLocalPosition = value;
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool farEdge = edge == Edge.Top || edge == Edge.Right;
            mAnchorMin[axis] = farEdge ? 1f : 0f;
            mAnchorMax[axis] = farEdge ? 1f : 0f;
            mSizeDelta[axis] = size;
            mAnchoredPosition[axis] = farEdge ? -inset - size * (1f - pivot[axis]) : inset + size * pivot[axis];
        }

        /// <summary>
        /// Bottom-left, top-left, top-right, bottom-right, through the scale and position of each transform up the chain.
        /// </summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            // Unity logs an error and returns when the array is null or has fewer than four
            // elements, while this stub throws instead.
            Rect area = rect;
            fourCornersArray[0] = new Vector3(area.x, area.y, 0f);
            fourCornersArray[1] = new Vector3(area.x, area.y + area.height, 0f);
            fourCornersArray[2] = new Vector3(area.x + area.width, area.y + area.height, 0f);
            fourCornersArray[3] = new Vector3(area.x + area.width, area.y, 0f);
            for (Transform t = this; t is object; t = t.mParent)
            {
                Vector3 scale = t.localScale;
                Vector3 offset = t.localPosition;
                for (int i = 0; i < 4; i++)
                {
                    Vector3 c = fourCornersArray[i];
                    fourCornersArray[i] = new Vector3(c.x * scale.x + offset.x, c.y * scale.y + offset.y, c.z * scale.z + offset.z);
                }
            }
        }
    }
}
