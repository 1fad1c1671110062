using System;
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

    // A key of a keyboard pressed for one frame.
    protected static void Key(KeyCode key)
    {
        Input.Press(key);
        PlayerLoop.Step(1 / 60f);
        Input.Release(key);
    }

    protected static string Active => SceneManager.GetActiveScene().name;

    // Unity's event system: a click runs its handler in the Update of the frame it lands in.
    class EventSystem : MonoBehaviour
    {
        public static Action click;

        void Update()
        {
            click?.Invoke();
            click = null;
        }
    }

    protected static void Click(Action handler)
    {
        EventSystem.click = handler;
        PlayerLoop.Step(1 / 60f);
    }

    // A menu scene: its cameras, the event system and one canvas object with an AudioSource, the
    // fading overlay and the screen's script, which the test wires as the inspector would.
    protected static T Screen<T>(string scene) where T : MonoBehaviour, new()
    {
        SceneManager.LoadScene(scene);
        LevelScene.Cameras();
        LevelScene.Make<EventSystem>("EventSystem");
        GameObject canvas = LevelScene.Make(typeof(T).Name);
        canvas.AddComponent<AudioSource>();
        canvas.AddComponent<Fading>();
        return canvas.AddComponent<T>();
    }

    // A click that loads the scene only once 0.8 s of fading have passed.
    protected static void AssertNavigates(Action click, string scene)
    {
        string from = Active;
        click();
        Frames(0.75f);
        Assert.Equal(from, Active);
        Frames(0.1f);
        Assert.Equal(scene, Active);
    }

    // A board object on the pieces' layer: a bounce pad, fire or teleport.
    protected static GameObject Thing(string tag, float x, float y = 0)
    {
        GameObject thing = LevelScene.Make(tag, x, y, null, tag);
        thing.layer = LevelScene.PlayerLayer;
        thing.AddComponent<AudioSource>();
        thing.AddComponent<CapsuleCollider2D>().isTrigger = true;
        return thing;
    }
}
