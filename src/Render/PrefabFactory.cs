/*
 * Loads a prefab GameObject by resource path through ResourceLoader.
 */
using Karting.Util;
using UnityEngine;
namespace Karting.Render
{
    public class PrefabFactory
    {
        public GameObject GetPrefab(string path)
        {
            return ResourceLoader.Load<GameObject>(path);
        }
    }
}
