using Assets.Sources.Core.Sound;
using Assets.Sources.Data;
using UnityEngine;

namespace Assets.Sources.Core
{
    /// <summary>
    /// Process-wide singleton that holds the object kept across scenes and the saved progress.
    /// </summary>
    public class App
    {
        private App()
        {

        }
        private static readonly App MyInstance = new App();
        public static App Instance { get { return MyInstance; } }

        /// <summary>
        /// Outlives every scene; scene transitions add themselves to it.
        /// </summary>
        public GameObject Permanent { get; private set; }

        public GameProgress Progress { get; private set; }

        public void Initialize(GameObject permanent)
        {
            Permanent = permanent;
            // Transitions and the level timer count frames at this rate.
            Application.targetFrameRate = 60;
            SoundController.Instance.Initialize();
            Progress = new GameProgress();
        }
    }
}
