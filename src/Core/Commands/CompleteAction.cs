namespace Assets.Sources.Core.Commands
{
    /// <summary>
    /// Saves the level's time and opens the level-complete screen.
    /// </summary>
    public class CompleteAction : ActionBase
    {
        public override void Execute()
        {
            var progress = App.Instance.Progress;
            // Through the array element, since LevelProgress is a struct.
            progress.GetProgress()[progress.CurrentLevel - 1].SetTime(Location.Location.Instance.CurrentTime);
            progress.Write();
            Navigation.ToLevelComplete();
        }
    }
}
