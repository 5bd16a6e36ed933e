/*
 * Turns mouse input on the object's collider into a Normal or Pressed state and raises press,
 * release and click events. Every assignment to State calls OnChangeState, which subclasses
 * override to update their visuals.
 */
using Assets.Sources.Core.DebugTools.Logger;
using Assets.Sources.Utils;

namespace Assets.Sources.Core.UI
{
    public class InteractiveItem : UIItem
    {
        public event System.Action PressEvent;
        public event System.Action ReleaseEvent;
        public event System.Action ClickEvent;

        private InteractiveState _state;

        public virtual void Start()
        {
            // A missing Collider2D only logs a warning, and Start still sets the initial state.
            if (gameObject.GetComponent<UnityEngine.Collider2D>() == null)
            {
                Log.Warning<InteractiveItem>("Button {0} doesn't have collider!", gameObject.name);
            }
            State = InteractiveState.Normal;
        }

        public virtual void OnMouseDown()
        {
            State = InteractiveState.Pressed;
            EventsUtil.Call(PressEvent);
        }

        public virtual void OnMouseUp()
        {
            // ReleaseEvent fires while State is still Pressed; State returns to Normal only after
            // the handlers run.
            EventsUtil.Call(ReleaseEvent);
            State = InteractiveState.Normal;
        }

        public virtual void OnMouseUpAsButton()
        {
            EventsUtil.Call(ClickEvent);
        }

        public InteractiveState State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
                OnChangeState();
            }
        }

        protected virtual void OnChangeState()
        {
            
        }
    }
}
