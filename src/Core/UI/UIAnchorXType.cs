/*
 * Chooses a UI anchor's horizontal side, Left or Right, or None.
 */
namespace Assets.Sources.Core.UI
{
    public enum UIAnchorXType
    {
        Left, Right, None
    }
}
