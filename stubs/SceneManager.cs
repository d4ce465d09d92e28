// Stand-in for Unity: scene loading.
using System;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Action[] scenes;

    /// <summary>
    /// Loads at once, unlike Unity, which loads on the next frame.
    /// </summary>
    public static void LoadScene(int index) {
        Engine.objects.Clear();
        scenes[index]();
    }
}
