// A plain stand-in for the Unity engine: the frame clock that EngineHost advances.
namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; internal set; } = EngineHost.FixedStep;
        public static float timeScale { get; set; } = 1f;
    }
}
