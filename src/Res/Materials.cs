/*
 * Loads a Material from the Materials folder under Resources, e.g. "Wall" loads "Materials/Wall".
 */
using UnityEngine;

namespace Assets.Sources.Res
{
    public class Materials
    {
        public static Material Load(string path)
        {
            return Resources.Load<Material>(string.Format("Materials/{0}", path));
        }
    }
}
