/*
 * When the scene starts, keeps this object alive across scene loads, initializes App with it, then
 * loads the scene at build index 1.
 */
using UnityEngine;

namespace Assets.Sources.Core
{
    public class Startup : MonoBehaviour
    {
        public void Awake()
        {
            DontDestroyOnLoad(gameObject);
            App.Instance.Initialize(gameObject);
            Application.LoadLevel(1);
        }
    }
}
