/*
 * Chooses a UI anchor's vertical side, Top or Bottom, or None.
 */
namespace Assets.Sources.Core.UI
{
    public enum UIAnchorYType
    {
        Top, Bottom, None
    }
}
