// Stand-in of UnityEngine.Transform: the hierarchy of objects and their placement, with the
// world values worked out through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        /// <summary>
        /// Unity's parent setter and SetParent(parent) keep the world position, rotation and scale
        /// by rewriting the local values. This stub leaves localPosition, localRotation and
        /// localScale unchanged, so the object's world placement moves with its new parent.
        /// </summary>
        public void SetParent(Transform value)
        {
            if (m_Parent == value)
                return;
            bool wasActive = gameObject.activeInHierarchy;
            if (m_Parent != null)
                m_Parent.m_Children.Remove(this);
            else
                PlayerLoop.RemoveRoot(gameObject);
            m_Parent = value;
            if (value != null)
                value.m_Children.Add(this);
            else if (!gameObject.m_IsAsset)
                PlayerLoop.AddRoot(gameObject);
            bool isActive = gameObject.activeInHierarchy;
            if (wasActive != isActive)
                PlayerLoop.ActiveChanged(gameObject, isActive);
        }

        /// <summary>The child of that name, or the descendant at that path ("a/b").</summary>
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.m_Children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                    return null;
                current = next;
            }
            return current;
        }

        public Transform FindChild(string name) { return Find(name); }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index) { return m_Children[index]; }

        /// <summary>
        /// The loop runs over a copy of the children taken when it starts, so children that are
        /// moved or removed inside a foreach are still all visited. Unity's enumerator instead
        /// reads the live child list by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        /// <summary>The scale in the world: the scales of the object and its parents multiplied.</summary>
        public Vector3 lossyScale { get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); } }

        /// <summary>The matrix taking a point of the world into the object's own space.</summary>
        public Matrix4x4 worldToLocalMatrix
        {
            get
            {
                Vector3 o = InverseTransformPoint(Vector3.zero);
                Vector3 x = InverseTransformPoint(new Vector3(1, 0, 0)) - o;
                Vector3 y = InverseTransformPoint(new Vector3(0, 1, 0)) - o;
                Vector3 z = InverseTransformPoint(new Vector3(0, 0, 1)) - o;
                return new Matrix4x4
                {
                    m00 = x.x, m01 = y.x, m02 = z.x, m03 = o.x,
                    m10 = x.y, m11 = y.y, m12 = z.y, m13 = o.y,
                    m20 = x.z, m21 = y.z, m22 = z.z, m23 = o.z,
                    m33 = 1f,
                };
            }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localRotation * Vector3.Scale(localScale, point) + localPosition;
            return m_Parent == null ? local : m_Parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = m_Parent == null ? point : m_Parent.InverseTransformPoint(point);
            Vector3 unrotated = Quaternion.Inverse(localRotation) * (inParent - localPosition);
            return new Vector3(Divide(unrotated.x, localScale.x), Divide(unrotated.y, localScale.y), Divide(unrotated.z, localScale.z));
        }

        private static float Divide(float value, float by) { return by == 0f ? 0f : value / by; }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        /// <summary>The rotation in the world as angles in degrees (0 to 360) about x, y and z.</summary>
        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }
}
