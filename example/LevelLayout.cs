using UnityEngine;
namespace Karting.Example
{
    /// <summary>
    /// The scene content of a level that the scripts expect, laid by the host since scenes are not
    /// written: a flat track (top at y 0), a wall across it ahead, and the kart on it.
    /// </summary>
    public static class LevelLayout
    {
        public static readonly float WallZ = 60f;

        public static void Build()
        {
            Box("ModularTrack", new Vector3(0f, -0.5f, 0f), new Vector3(500f, 1f, 500f));
            Box("ModularTrackWall", new Vector3(0f, 1f, WallZ + 0.5f), new Vector3(500f, 3f, 1f));
            GameObject kart = new GameObject("Kart");
            kart.AddComponent<Rigidbody>();
            kart.transform.Find("CenterMass").localPosition = new Vector3(0f, 0.3f, 0f);
            kart.transform.Find("Wheels/FrontLeft").localPosition = new Vector3(-0.5f, 0.2f, 0.7f);
            kart.transform.Find("Wheels/FrontRight").localPosition = new Vector3(0.5f, 0.2f, 0.7f);
            kart.transform.Find("Wheels/RearLeft").localPosition = new Vector3(-0.5f, 0.2f, -0.7f);
            kart.transform.Find("Wheels/RearRight").localPosition = new Vector3(0.5f, 0.2f, -0.7f);
        }

        private static void Box(string name, Vector3 center, Vector3 size)
        {
            GameObject box = new GameObject(name);
            box.transform.position = center;
            box.AddComponent<BoxCollider>().size = size;
        }
    }
}
