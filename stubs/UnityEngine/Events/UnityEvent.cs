// A plain stand-in for the Unity engine: calls its listeners in the order added.
namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private UnityAction listeners;

        public void AddListener(UnityAction call)
        {
            listeners += call;
        }

        public void Invoke()
        {
            listeners?.Invoke();
        }
    }
}
