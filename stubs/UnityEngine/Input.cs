// A plain stand-in for the Unity engine: the player's input, as the host sets it through EngineHost.
using System.Collections.Generic;
namespace UnityEngine
{
    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool mouseHeld;

        public static Vector3 mousePosition { get; internal set; }
        public static bool touchSupported { get; internal set; }
        public static Vector3 acceleration { get; internal set; }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }
    }
}
