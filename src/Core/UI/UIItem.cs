/*
 * Abstract base for UI components that adds nothing to ContextBehaviour.
 */
using Assets.Sources.Core;

namespace Assets.Sources.Core.UI
{
public abstract class UIItem : ContextBehaviour 
{
}
}
