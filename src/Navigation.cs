/*
 * Static shortcuts that start scene transitions by build index. Each goes through
 * SceneTransition.LoadScene, so a request made during another transition is ignored.
 * ToLocationScene stores the chosen level in App.Instance.Progress before loading scene 3.
 * ResetLevel reloads scene 3 under FailScreenTransition over 3 seconds.
 */
using Assets.Sources.Core;
using Assets.Sources.Core.UI.Transitions;

namespace Assets.Sources
{
    class Navigation
    {
        public static void ToResetGame()
        {
            SceneTransition.LoadScene<BlackFadeSceneTransition>(3, 1.0f);
        }

        public static void ToLocationScene(int level = 1)
        {
            App.Instance.Progress.CurrentLevel = level;
            ToResetGame();
        }

        public static void ResetLevel()
        {
            SceneTransition.LoadScene<FailScreenTransition>(3, 3);
        }

        public static void ToLevelMap()
        {
            SceneTransition.LoadScene<BlackFadeSceneTransition>(2, 0.5f);
        }

        public static void ToLevelComplete()
        {
            SceneTransition.LoadScene<BlackFadeSceneTransition>(24, 0.5f);
        }

        public static void ToLevelFailed()
        {
            SceneTransition.LoadScene<BlackFadeSceneTransition>(25, 0.5f);
        }

    }
}
