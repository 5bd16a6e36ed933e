/*
 * Chooses whether a UI anchor scales horizontally, vertically or along both axes.
 */
namespace Assets.Sources.Core.UI
{
    public enum UIAnchorScaleType
    {
        Horizontal, Vertical, Both
    }
}
