namespace Assets.Sources.Core.Commands
{
    /// <summary>
    /// A one-shot game action.
    /// </summary>
    public abstract class ActionBase
    {
        public static void Execute<T>() where T : ActionBase, new()
        {
            new T().Execute();
        }

        public abstract void Execute();
    }
}
