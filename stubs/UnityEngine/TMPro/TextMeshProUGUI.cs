// A plain stand-in for the Unity engine's TextMesh Pro: a text that is not drawn.
using UnityEngine;
namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text { get; set; }
    }
}
