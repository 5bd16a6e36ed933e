/*
 * Adds a transition component to App's permanent object. At the halfway point of its timeline, the
 * component runs an optional callback and starts an asynchronous scene load. While the load is
 * pending the base timeline does not advance, so the overlay holds at its peak until the new scene
 * is ready. A static lock rejects further LoadScene calls until the running transition's
 * completion callback clears it.
 */
using UnityEngine;

namespace Assets.Sources.Core.UI.Transitions
{
    public abstract class SceneTransition : Transition
    {
        private static bool _isLocked;
        private int _index;
        private bool _sceneChanged;
        private AsyncOperation _async;
        private System.Action _onChange;

        public static void LoadScene<T>(int index, float time) where T : SceneTransition
        {
            // A request made while another transition runs is dropped, not queued.
            if (_isLocked) return;
            _isLocked = true;
            App.Instance.Permanent.AddComponent<T>().
                Initialize(index, time, () => _isLocked = false);
        }

        public static void LoadScene<T>(int index, float time, System.Action onChange) where T : SceneTransition
        {
            if (_isLocked) return;
            _isLocked = true;
            App.Instance.Permanent.AddComponent<T>().
                Initialize(index, time, () => _isLocked = false, onChange);
        }

        public Transition Initialize(int index, float time, System.Action complete)
        {
            _index = index;
            return Initialize(time, complete);
        }

        public Transition Initialize(int index, float time, System.Action onComplete, System.Action onChange)
        {
            _index = index;
            _onChange = onChange;
            return Initialize(time, onComplete);
        }


        public override void Update()
        {
            // Frames advance only before any load starts or once the started load has finished.
            if(_async == null || _async.isDone)
            {
                base.Update();
            }
            // _sceneChanged makes the swap run once, on the first frame where Fraction is at or
            // past 0.5.
            if(!_sceneChanged && Fraction >= 0.5f)
            {
                OnChangeScene();
            }
        }

        public virtual void OnChangeScene()
        {
            if(_onChange != null)
            {
                _onChange();
            }
            _async = Application.LoadLevelAsync(_index);
            _sceneChanged = true;
        }
    }
}
