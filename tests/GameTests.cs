// One test a job, through the example's scene and frame loop.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

public class GameTests
{
    /// <summary>
    /// A random name gives each instance its own prefs file, not yet on disk, so no scores are
    /// stored.
    /// </summary>
    string prefs = System.IO.Path.GetRandomFileName();

    /// <summary>
    /// xUnit creates one instance per test, so this rebuilds the scene before each test.
    /// </summary>
    public GameTests() {
        PlayerPrefs.Load(prefs);
        Start();
    }

    /// <summary>
    /// Looked up on each use so it follows the object named Ship after a scene reload.
    /// </summary>
    Ship ship => GameObject.Find("Ship").GetComponent<Ship>();

    Scores scores => ship.GetComponent<Scores>();

    string shown => string.Join("|", texts.Select(text => text.text));

    T[] All<T>() => Engine.objects.Select(o => o.GetComponent<T>()).OfType<T>().ToArray();

    [Fact]
    public void Fly() {
        Run(50, 1, 1);
        Assert.Equal(7.07, ship.transform.position.x, 0.01);
    }

    [Fact]
    public void Shoot() {
        Run(250, 0, 0, new Vector3(0, -5, 0));
        Assert.Equal(-15, All<Bullet>().Single().GetComponent<Rigidbody>().velocity.y, 0.01);
        Run(10);
        Assert.Empty(All<Bullet>());
    }

    [Fact]
    public void Wrap() {
        Run(95, 1, 0);
        Assert.Equal(-13.4, ship.transform.position.x, 0.01);
    }

    [Fact]
    public void Spawn() {
        Run(255);
        var asteroid = All<Asteroid>().Single();
        Assert.Equal((3, 1.5f, 9f), (asteroid.size, asteroid.transform.localScale.x, System.MathF.Round(System.MathF.Abs(asteroid.transform.position.y))));
        Object.Destroy(asteroid.gameObject);
        Run(250);
        Assert.Single(All<Asteroid>());
    }

    [Fact]
    public void Hit() {
        Object.Instantiate(asteroidPrefab, new Vector3(5, 0, 0), Quaternion.identity);
        Run(1);
        // Engine.objects keeps creation order, so this stops the newest body, which is the
        // asteroid placed at (5,0,0) unless the frame spawned another.
        All<Rigidbody>().Last().velocity = default;
        Run(30, 0, 0, new Vector3(5, 0, 0));
        Assert.Equal((1, 1), (ship.score, scores.difficulty));
        Assert.Empty(All<Bullet>());
        Assert.Equal(new[] { 2, 2 }, All<Asteroid>().Select(asteroid => asteroid.size));
    }

    [Fact]
    public void Crash() {
        ship.score = 3;
        Run(1);
        // The one-argument overload keeps the prefab's position, the origin, where the ship also
        // starts.
        Object.Instantiate(asteroidPrefab);
        Run(2);
        Assert.Equal("Current Score: 0|High Score: 3|", shown);
    }

    [Fact]
    public void Score() {
        ship.score = 4;
        Run(1);
        // Reloading the file and rebuilding the scene shows that the high score of 4 was written
        // out, not only kept in memory.
        PlayerPrefs.Load(prefs);
        Start();
        ship.score = 2;
        Run(1);
        Assert.Equal("Current Score: 2|High Score: 4|", shown);
    }

    [Fact]
    public void Milestones() {
        var asteroid = asteroidPrefab.GetComponent<Asteroid>();
        foreach (var difficulty in new[] { 10, 20, 30 }) {
            scores.difficulty = difficulty;
            Run(1);
        }
        // At timeScale 0.5 a frame adds 0.01 to Time.time but 0.02 to realtimeSinceStartup, so
        // scaled and realtime waits advance at different rates.
        Run(140);
        Assert.Equal((1f, 3, 15f, 0.5f), (asteroid.baseSize, asteroid.numSplitAsteroids, asteroid.baseSpeed, Time.timeScale));
        Assert.Equal("Current Score: 0||Asteroid Move Faster!", shown);
        Run(12);
        Assert.Equal((1f, "Current Score: 0||"), (Time.timeScale, shown));
        // LoadScene reruns BuildScene but not Start, so asteroidPrefab stays the same object the
        // milestones changed.
        SceneManager.LoadScene(0);
        Run(1);
        Assert.Equal((0.5f, 2, 10f), (asteroid.baseSize, asteroid.numSplitAsteroids, asteroid.baseSpeed));
    }

    [Fact]
    public void Win() {
        scores.difficulty = 200;
        Run(20, 1, 0);
        Assert.Equal((0f, "You Win!!!|You Win!!!|You Win!!!"), (Time.timeScale, shown));
    }
}
