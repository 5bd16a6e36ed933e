using UnityEngine;

namespace Assets.Sources.Res
{
    public class Prefabs
    {
        /// <summary>
        /// The path is relative to Resources/Prefabs; a missing prefab returns null.
        /// </summary>
        public static GameObject Load(string path)
        {
            return Resources.Load<GameObject>(string.Format("Prefabs/{0}", path));
        }

        /// <summary>
        /// Every prefab in Resources/Prefabs/Humans.
        /// </summary>
        public static GameObject[] Humans
        {
            get
            {
                return Resources.LoadAll<GameObject>("Prefabs/Humans");
            }
        }
    }
}
