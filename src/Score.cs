/*
 * Tracks the level counter shown as "Lv." plus score, redrawing the text only when score changes.
 */
using UnityEngine;
using System;

public class Score : MonoBehaviour
{
    public int score;
    public int oldScore;
    public TextMesh ScoreText;
	// Use this for initialization
	void Start ()
    {
        score = 1;
	}
	void Update ()
    {
        if (score != oldScore)
        {
            // Every multiple of 50, and 0 after Reset, also unloads unused assets and forces a
            // garbage collection.
            if (score % 50 == 0)
            {
                Resources.UnloadUnusedAssets();
                GC.Collect();
            }
            if(score >= 0)
            {
                oldScore = score;
                ScoreText.text = "Lv." + score;
            }
        }
    }
    public void AddScore() {
        score++;
    }
    public int GetScore() {
        return score;
    }
    public void Reset() {
        score = 0;
    }
}
