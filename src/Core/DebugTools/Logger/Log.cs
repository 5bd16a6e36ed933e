namespace Assets.Sources.Core.DebugTools.Logger
{
    public class Log
    {
        /// <summary>
        /// Logs a warning that names the type it comes from, e.g. "[InteractiveItem] ...".
        /// </summary>
        public static void Warning<T>(string format, params object[] args)
        {
            UnityEngine.Debug.LogWarning(string.Format("[{0}] {1}", typeof(T).Name, string.Format(format, args)));
        }
    }
}
