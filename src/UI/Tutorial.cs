using Assets.Sources.Utils;
using UnityEngine;

namespace Assets.Sources.UI
{
    /// <summary>
    /// The tutorial's pointer; on a tutorial level it stands in for the mouse, and its animation
    /// calls Press and Release.
    /// </summary>
    public class Tutorial : MonoBehaviour
    {
        public static Tutorial Instance;

        public bool IsTutorial;

        public event System.Action releaseEvent;

        public bool IsTouched { get; private set; }

        public void Awake()
        {
            Instance = this;
        }

        public void Press()
        {
            IsTouched = true;
        }

        public void Release()
        {
            IsTouched = false;
            EventsUtil.Call(releaseEvent);
        }
    }
}
