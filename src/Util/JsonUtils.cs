using LitJson;
using UnityEngine;
namespace Karting.Util
{
    public class JsonUtils
    {
        /// <summary>
        /// Maps the JSON of the TextAsset resource with that name to T.
        /// </summary>
        public static T FromResource<T>(string name)
        {
            return JsonMapper.ToObject<T>(ResourceLoader.Load<TextAsset>(name).text);
        }
    }
}
