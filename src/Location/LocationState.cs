namespace Assets.Sources.Location
{
    /// <summary>
    /// A level starts in process, the first value.
    /// </summary>
    public enum LocationState
    {
        process,
        completed,
        fail
    }
}
