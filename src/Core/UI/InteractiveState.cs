/*
 * Names the two states an interactive UI item can be in: Normal or Pressed.
 */
namespace Assets.Sources.Core.UI
{
    public enum InteractiveState
    {
        Normal, Pressed
    }
}
