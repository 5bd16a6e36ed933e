namespace Assets.Sources.Utils
{
    public class EventsUtil
    {
        /// <summary>
        /// Raises the event only when it has listeners.
        /// </summary>
        public static void Call(System.Action action)
        {
            if (action != null)
            {
                action();
            }
        }
    }
}
