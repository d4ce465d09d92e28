/*
 * Each frame copies the ship's score to the display, saves any new high score in PlayerPrefs, and
 * reacts to difficulty, which Asteroid raises by one per hit. Set difficulty values grow the
 * asteroid prefab's size, split count or speed, and slow the game for a three-second banner. At
 * 200, play freezes. Start first puts those prefab values back to their starting numbers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scores : MonoBehaviour
{
    public GameObject shipPrefab;
    public GameObject asteroidPrefab;
    public Text currentDisplay;
    public Text highDisplay;
    public Text milestoneDisplay;

    public int difficulty;
    private int currentScore;
    private int savedHighScore;
    private IEnumerator coroutine;

    void Start() {
        // Without a saved key, savedHighScore stays 0 and the high-score text keeps its scene
        // value.
        if (PlayerPrefs.HasKey("highScore")) {
            savedHighScore = PlayerPrefs.GetInt("highScore");
            highDisplay.text = "High Score: " + savedHighScore.ToString();
        }
        
        asteroidPrefab.GetComponent<Asteroid>().baseSize = .5f;
        asteroidPrefab.GetComponent<Asteroid>().numSplitAsteroids = 2;
        asteroidPrefab.GetComponent<Asteroid>().baseSpeed = 10f;
            
        
    }

    void Update() {
        currentScore = shipPrefab.GetComponent<Ship>().score;
        currentDisplay.text = "Current Score: " + currentScore.ToString();
        if (currentScore > savedHighScore) {
            savedHighScore = currentScore;
            PlayerPrefs.SetInt("highScore", savedHighScore);
            PlayerPrefs.Save();
            highDisplay.text = "High Score: " + savedHighScore.ToString();
        }
        // Each milestone case bumps difficulty past its own value so it fires once; otherwise it
        // would repeat every frame until the next hit.
        switch (difficulty) {
            case 10:
            case 50:
            case 120:
                asteroidPrefab.GetComponent<Asteroid>().baseSize += .5f;
                difficulty++;
                coroutine = showMilestone(3, "Asteroid Size Increased!");
                StartCoroutine(coroutine);
                break;
            case 20:
            case 70:
            case 150:
                asteroidPrefab.GetComponent<Asteroid>().numSplitAsteroids++;
                difficulty++;
                coroutine = showMilestone(3, "Asteroids Split Into More Pieces!");
                StartCoroutine(coroutine);
                break;
            case 30:
            case 90:
            case 180:
                asteroidPrefab.GetComponent<Asteroid>().baseSpeed += 5f;
                difficulty++;
                coroutine = showMilestone(3, "Asteroid Move Faster!");
                StartCoroutine(coroutine);
                break;
            case 200:
                currentDisplay.text = "You Win!!!";
                highDisplay.text = "You Win!!!";
                milestoneDisplay.text = "You Win!!!";
                // A timeScale of zero halts physics and Time.time, so asteroids, spawner waits and
                // bullet lifetimes all stop.
                Time.timeScale = 0;
                break;
        }
        
    }

    private IEnumerator showMilestone(int delay, string message) {
        // Waits in real time because timeScale is halved; after delay seconds the message clears
        // and speed returns to 1.
        Time.timeScale = 0.5f;
        milestoneDisplay.text = message;
        yield return new WaitForSecondsRealtime(delay);
        Time.timeScale = 1f;
        milestoneDisplay.text = "";
        StopCoroutine(coroutine);
    }
}
