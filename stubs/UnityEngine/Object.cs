// A plain stand-in for the Unity engine: the base of everything a scene or the resources hold.
namespace UnityEngine
{
    public class Object
    {
        private string objectName;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        /// <summary>
        /// A copy of the object and its children under parent. Only objects are copied; the
        /// placeholders that Resources hands out carry no components to copy.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)(Object)Copy((GameObject)(Object)original, parent, original.name + "(Clone)");
        }

        private static GameObject Copy(GameObject original, Transform parent, string name)
        {
            GameObject copy = new GameObject(name);
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.SetActive(original.activeSelf);
            for (int i = 0; i < original.transform.childCount; i++)
            {
                GameObject child = original.transform.GetChild(i).gameObject;
                Copy(child, copy.transform, child.name);
            }
            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame, as in Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            EngineHost.QueueDestroy((GameObject)obj);
        }
    }
}
