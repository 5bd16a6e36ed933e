/*
 * Counts frames over the duration given to Initialize and exposes progress as Fraction, from 0 to
 * 1. When the counter reaches the total, it calls the completion callback, then OnEnd, and then
 * removes itself. Subclasses hook OnBegin, OnUpdate and OnEnd.
 */
using UnityEngine;

namespace Assets.Sources.Core.UI.Transitions
{
    public class Transition : MonoBehaviour
    {
		private int _totalFrames;
		private int _currentFrame;
        private System.Action _completed;

        public float Fraction
        {
            get;
            private set;
        }

        public Transition Initialize(float time, System.Action completed)
        {
			_completed = completed;
            // Duration in frames is target frame rate times seconds, e.g. 60 fps × 0.5 s = 30
            // frames.
            _totalFrames = (int)(Application.targetFrameRate * time);
            return this;
        }

        public void Start()
        {
            OnBegin();
        }

        public virtual void Update()
        {
            _currentFrame ++;
			Fraction = (float)_currentFrame / _totalFrames;
			OnUpdate();
			if(_totalFrames == _currentFrame) {
				this.End ();
			}
        }
		
		private void End () {
			_completed();
			OnEnd();
			Destroy(this);
		}
	
		protected virtual void OnBegin () {
			
		}
		
		protected virtual void OnUpdate () {
			
		}
		
		protected virtual void OnEnd () {
			
		}
    }
}
