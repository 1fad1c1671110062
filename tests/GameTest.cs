using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh install: no saved values, normal time, sound on.
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        SceneManager.scenesInBuild = LevelScene.BuildList;
    }

    protected static void Frames(float seconds) => PlayerLoop.Run(seconds);
}
