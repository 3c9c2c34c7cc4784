/*
 * Holds Unity layer indices looked up by name once, when the class first initialises. An unknown
 * name gives -1.
 */
using UnityEngine;
using Karting.Logic;
using Karting.Util;
using Karting.Render;
using Karting.Domain;

namespace Karting.UI
{
    public class SceneLayers
    {
        public static readonly int Default = LayerMask.NameToLayer("Default");
        public static readonly int UI = LayerMask.NameToLayer("UI");
        public static readonly int IGNORE_RAYCAST = LayerMask.NameToLayer("Ignore Raycast");
    }
}
