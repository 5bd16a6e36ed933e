/*
 * Keeps the current level number and one time entry per level. It loads both from PlayerPrefs on
 * construction and saves them all together. Setting CurrentLevel or calling Reset writes at once.
 * Because LevelProgress is a struct, GetLevelProgress returns a copy, so SetTime on that copy
 * leaves the stored array unchanged. Edits must go through the array from GetProgress, followed by
 * a Write.
 */
using Assets.Sources.Core;
using UnityEngine;

namespace Assets.Sources.Data
{
    public class GameProgress
    {
        /// <summary>
        /// The level array is sized from this value each time a GameProgress is constructed.
        /// </summary>
        public static int TotalLevels = 20;
        private int _currentLevel = 1;
        /// <summary>
        /// One struct per level, starting at time 0; Read and Write both loop over TotalLevels.
        /// </summary>
        private LevelProgress[] _levels = new LevelProgress[TotalLevels];
        
        public GameProgress()
        {
            Read();
        }

        public LevelProgress GetLevelProgress(int level)
        {
            // Levels are 1-based: level 1 maps to index 0, and a level outside 1..TotalLevels
            // throws IndexOutOfRangeException.
            return _levels[level - 1];
        }

        public LevelProgress GetCurrentLevelProgress()
        {
            return _levels[_currentLevel - 1];
        }

        public LevelProgress[] GetProgress()
        {
            return _levels;
        }

        public int CurrentLevel
        {
            get
            {
                return _currentLevel;
            }
            set
            {
                _currentLevel = value;
                Write();
            }
        }

        /// <summary>
        /// Only the current level goes back to 1; the stored level times are written back
        /// unchanged.
        /// </summary>
        public void Reset()
        {
            _currentLevel = 1;
            Write();
        }

        public void Read()
        {
            if (PlayerPrefs.HasKey(PrefKeys.CurrentLevel))
            {
                _currentLevel = PlayerPrefs.GetInt(PrefKeys.CurrentLevel);
            }
            // With 20 levels the keys run from LevelTime_1 to LevelTime_20. A missing key leaves
            // that entry's time at 0.
            for (var i = 0; i < TotalLevels; i++)
            {
                var key = PrefKeys.LevelTime(i + 1);
                if (PlayerPrefs.HasKey(key))
                {
                    _levels[i].time = PlayerPrefs.GetInt(key);
                }
            }
        }

        public void Write()
        {
            PlayerPrefs.SetInt(PrefKeys.CurrentLevel, _currentLevel);
            for (var i = 0; i < TotalLevels; i++)
            {
                PlayerPrefs.SetInt(PrefKeys.LevelTime(i + 1), _levels[i].time);
            }
        }
    }

    public struct LevelProgress
    {
        public int time;

        public void SetTime(int value)
        {
            time = value;
        }
    }
}
