namespace Assets.Sources.Location.Elements.Human
{
    /// <summary>
    /// A human starts Normal, the first value.
    /// </summary>
    public enum HumanState
    {
        Normal,
        Saved,
        Dead
    }
}
