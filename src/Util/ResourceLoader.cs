/*
 * Loads a typed asset from Unity's Resources by path.
 */
using UnityEngine;
namespace Karting.Util
{
    public class ResourceLoader
    {
        public static T Load<T>(string path) where T : Object
        {
            return Resources.Load<T>(path);
        }
    }
}
