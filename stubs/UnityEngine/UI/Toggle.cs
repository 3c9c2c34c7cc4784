// A plain stand-in for the Unity engine: setting a different isOn fires onValueChanged.
using UnityEngine.Events;
namespace UnityEngine.UI
{
    public class Toggle : Component
    {
        private bool on;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value)
                {
                    return;
                }
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
