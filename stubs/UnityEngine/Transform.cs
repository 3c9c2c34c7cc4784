// A plain stand-in for the Unity engine: position and rotation follow the parent's; no scale.
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine
{
    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 up => rotation * Vector3.up;

        public int childCount => children.Count;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        internal void RemoveChild(Transform child)
        {
            children.Remove(child);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return Quaternion.Inverse(rotation) * (point - position);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (parentTransform == null)
            {
                EngineHost.roots.Remove(gameObject);
            }
            else
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = parent;
            if (parent == null)
            {
                EngineHost.roots.Add(gameObject);
            }
            else
            {
                parent.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        /// <summary>
        /// The descendant at that path, made with its parents on the first lookup.
        /// </summary>
        public Transform Find(string path)
        {
            // Unity's Find returns null for a path that has no such descendant; this stub makes
            // the missing objects instead.
            return Locate(path, true);
        }

        internal Transform Locate(string path, bool create)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                // A host lookup may pick one of several children of that name: "Item[1]" is the second.
                string name = part;
                int index = 0;
                int bracket = part.LastIndexOf('[');
                if (!create && bracket > 0 && part.EndsWith("]"))
                {
                    name = part.Substring(0, bracket);
                    index = int.Parse(part.Substring(bracket + 1, part.Length - bracket - 2));
                }
                Transform next = current.children.Where(child => child.name == name).ElementAtOrDefault(index);
                if (next == null)
                {
                    if (!create)
                    {
                        return null;
                    }
                    next = new GameObject(part).transform;
                    next.SetParent(current, false);
                }
                current = next;
            }
            return current;
        }
    }
}
