// A plain stand-in for the Unity engine: setting a different value fires onValueChanged.
using UnityEngine.Events;
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        private float current;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                if (current == value)
                {
                    return;
                }
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
