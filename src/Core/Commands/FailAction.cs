namespace Assets.Sources.Core.Commands
{
    /// <summary>
    /// Opens the level-failed screen.
    /// </summary>
    public class FailAction : ActionBase
    {
        public override void Execute()
        {
            Navigation.ToLevelFailed();
        }
    }
}
