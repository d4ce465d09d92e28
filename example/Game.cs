// Does Unity's part: builds scene 0 in code, then runs frames from typed lines.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Built once in Start before the scene loads. LoadScene empties Engine.objects, so these
    /// templates get no frame messages and only their copies act.
    /// </summary>
    public static GameObject bulletPrefab, asteroidPrefab;
    public static Text[] texts;

    public static void Main() {
        PlayerPrefs.Load("PlayerPrefs.txt");
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Five zero pads let lines leave out values: "3 1" runs 3 frames with horizontal 1 and
            // vertical 0. A word that is not a number makes float.Parse throw.
            var numbers = words.Select(float.Parse).Concat(new float[5]).ToArray();
            // The frame count is truncated, so "2.5" runs 2 frames. A click is passed only when a
            // fourth word exists.
            Run((int)numbers[0], numbers[1], numbers[2], words.Length > 3 ? new Vector3(numbers[3], numbers[4], 0) : null);
            foreach (var body in Engine.objects.Where(o => o.GetComponent<Rigidbody>() != null)) {
                Console.WriteLine($"{body.name} {body.transform.position.x:0.##} {body.transform.position.y:0.##}");
            }
            Console.WriteLine(string.Join(" | ", texts.Select(text => text.text)));
        }
    }

    public static void Start() {
        // Reset because milestones and winning change it, and tests call Start again to restart.
        Time.timeScale = 1;
        bulletPrefab = Body<Bullet>("Bullet", 0.2f);
        asteroidPrefab = Body<Asteroid>("Asteroid", 1);
        SceneManager.scenes = [BuildScene];
        // Loading the scene clears the prefabs out of it.
        SceneManager.LoadScene(0);
    }

    public static void Run(int frames, float horizontal = 0, float vertical = 0, Vector3? click = null) {
        (Input.horizontal, Input.vertical, Input.mousePosition) = (horizontal, vertical, click ?? default);
        for (int i = 0; i < frames; i++) {
            // The click counts as pressed only on the first frame, while the axes stay held for
            // every frame.
            Input.leftClick = i == 0 && click != null;
            Engine.Frame();
        }
    }

    static void BuildScene() {
        // ScreenToWorldPoint adds this position, so a click at (0,-5,0) becomes the world point
        // (0,-5,-10).
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var ship = Body<Ship>("Ship", 1);
        ship.GetComponent<Ship>().bulletPrefab = bulletPrefab;
        var scores = ship.AddComponent<Scores>();
        texts = [new(), new(), new()];
        (scores.shipPrefab, scores.asteroidPrefab) = (ship, asteroidPrefab);
        (scores.currentDisplay, scores.highDisplay, scores.milestoneDisplay) = (texts[0], texts[1], texts[2]);
        new GameObject("Asteroid_Spawner").AddComponent<Asteroid_Spawner>().asteroidPrefab = asteroidPrefab;
    }

    static GameObject Body<T>(string name, float size) where T : Component, new() {
        var body = new GameObject(name);
        // The engine treats localScale.x as the body's diameter when testing collisions.
        body.transform.localScale = Vector3.one * size;
        body.AddComponent<Rigidbody>();
        body.AddComponent<T>();
        body.AddComponent<ScreenWrap>();
        return body;
    }
}
