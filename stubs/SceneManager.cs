// Stand-in for Unity: scene loading; the start registers how each scene is built.
using System;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Action[] scenes;

    public static void LoadScene(int index) {
        Engine.objects.Clear();
        scenes[index]();
    }
}
