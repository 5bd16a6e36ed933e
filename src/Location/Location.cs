/*
 * Runs one level. Start additively loads the scene named after the current level. Once loading
 * finishes, each Human-tagged marker is replaced by a random human prefab, whose save and fail
 * events report back here. SavedHumans counts humans still to rescue, and the level completes when
 * it drops to 0. A single human's failure, or running out of arrows, fails the level. The static
 * Instance set in Awake lets archers and humans read State and update UsedArrows. Update advances
 * CurrentTime whenever _skipper.Update returns true.
 */
using System;
using System.Collections.Generic;
using Assets.Sources.Core;
using Assets.Sources.Core.Commands;
using Assets.Sources.Core.Logic;
using Assets.Sources.Location.Elements.Human;
using Assets.Sources.Utils;
using UnityEngine;

namespace Assets.Sources.Location
{
    public class Location : ContextBehaviour
	{
		public event System.Action ChangeSavedHumansEvent;
		public event System.Action ChangeUsedArrowsEvent;
		public event System.Action ChangeCurrentTimeEvent;
		
		public static Location Instance;
		
		public LocationState State;
		
		private int _totalHumans;
		private int _savedHumans;
		private int _usedArrows;
		private int _currentTime;
		private AsyncOperation _loadingOperation;

	    /// <summary>
	    /// Arrow allowance per level, indexed by CurrentLevel − 1; each of the 20 levels gets 10.
	    /// </summary>
	    private int[] _totalArrows = new[]
	    {
		    10, 10, 10, 10, 10, 
			10, 10, 10, 10, 10, 
			10, 10, 10, 10, 10, 
			10, 10, 10, 10, 10
	    };

	    private FrameSkiper _skipper = new FrameSkiper(60);

        private List<Human> _humans = new List<Human>(); 

		public void Awake () 
		{
			Instance = this;
		}

		public void Start () 
		{
            // For example, current level 3 loads the scene "Level3" on top of this one.
            var name = string.Format("Level{0}", Progress.CurrentLevel);
            _loadingOperation = Application.LoadLevelAdditiveAsync(name);
        }

        /// <summary>
        /// Removes the handlers added in OnLevelLoaded for every spawned human.
        /// </summary>
        public void OnDestroy()
        {
            foreach (var human in _humans)
            {
                human.SavedEvent -= OnHumanSaved;
                human.FailedEvent -= OnHumanFailed;
            }
        }

        public void Update()
        {
            if (_skipper.Update()) CurrentTime ++;
            // The load is polled each frame. Clearing the operation makes OnLevelLoaded run only
            // once.
            if (_loadingOperation != null && _loadingOperation.isDone)
            {
                _loadingOperation = null;
                OnLevelLoaded();
            }
        }

        private void OnLevelLoaded()
        {
            var points = GameObject.FindGameObjectsWithTag("Human");
            foreach (var point in points)
            {
                // The int Range excludes its upper bound, so every prefab can be picked.
                var index = UnityEngine.Random.Range(0, Assets.Sources.Res.Prefabs.Humans.Length);
                var human = Instantiate(Assets.Sources.Res.Prefabs.Humans[index]) as GameObject;
                // Each human spawns 1.7 units below its marker, and the marker is then hidden.
                human.transform.position = point.transform.position + new Vector3(0, -1.7f, 0);

                var h = human.GetComponent<Elements.Human.Human>();
                _humans.Add(h);
                h.SavedEvent += OnHumanSaved;
                h.FailedEvent += OnHumanFailed;

                point.SetActive(false);

                // Counts spawned humans, e.g. three markers set SavedHumans to 3 and three saves
                // bring it back to 0.
                SavedHumans ++;   
            }
        }

        private void OnHumanSaved()
        {
            SavedHumans --;
            if (SavedHumans == 0)
            {
                State = LocationState.completed;
                ActionBase.Execute<CompleteAction>();
            }
        }

        private void OnHumanFailed()
        {
            // One failed human fails the level, whatever the state of the others.
            State = LocationState.fail;
            ActionBase.Execute<FailAction>();
        }

        private void OnArrowsEnded()
        {
            // The state check keeps a level that completed or failed during the 3 s delay from
            // being failed again.
            if (State == LocationState.process)
            {
                State = LocationState.fail;
                ActionBase.Execute<FailAction>();
            }
        }

	    public int SavedHumans
	    {
		    get 
		    {
			    return _savedHumans;
		    }
		    set 
		    {
			    _savedHumans = value;
			    EventsUtil.Call(ChangeSavedHumansEvent);
		    }
	    }

	    public int UsedArrows
	    {
		    get 
		    {
			    return _usedArrows;
		    }
		    set 
		    {
			    _usedArrows = value;
			    EventsUtil.Call(ChangeUsedArrowsEvent);

			    // The last arrow gets 3 s to land and save a human before the level fails.
			    if (TotalArrows == 0)
			    {
				    Invoke("OnArrowsEnded", 3f);
			    }
		    }
	    }

	    public int CurrentTime
	    {
		    get 
		    {
			    return _currentTime;
		    }
		    set 
		    {
			    _currentTime = value;
			    EventsUtil.Call(ChangeCurrentTimeEvent);
		    }
	    }

	    public int TotalArrows
	    {
			get
			{
				// Arrows left equals the level's allowance minus the arrows used, e.g. 10 − 7 = 3.
				return _totalArrows[Progress.CurrentLevel - 1] - _usedArrows;
			}
	    }
	}
}
