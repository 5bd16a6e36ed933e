/*
 * Names the PlayerPrefs keys for sound, music and current level, plus one time key per level, such
 * as LevelTime_3 for level 3.
 */
namespace Assets.Sources.Data
{
    public class PrefKeys
    {
        public static string LevelTime(int level)
        {
            return string.Format("LevelTime_{0}", level);
        }

        public static string CurrentLevel = "CurrentLevel";

        public static string SoundEnabled = "SoundEnabled";

        public static string MusicEnabled = "MusicEnabled";
    }
}
