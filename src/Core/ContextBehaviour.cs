using Assets.Sources.Data;
using UnityEngine;

namespace Assets.Sources.Core
{
    /// <summary>
    /// Base for scripts that read the game's shared context.
    /// </summary>
    public abstract class ContextBehaviour : MonoBehaviour
    {
        protected GameProgress Progress
        {
            get
            {
                return App.Instance.Progress;
            }
        }
    }
}
