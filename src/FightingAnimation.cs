/*
 * Tracks playback only as flags and a timer. Play sets the animation and starts the timer, and
 * Update ends a one-shot once the timer passes ACTION_TIME.
 */
using System.Collections.Generic;
using UnityEngine;

/// Plays a hero's swf animation by name; a one-shot action ends after ACTION_TIME and the owner then returns to its loop.
public class FightingAnimation : MonoBehaviour
{
    const float ACTION_TIME = 1f;

    public Color Color;
    public string resourcePath;
    public List<string> animationNames = new List<string>();
    public string currentAnimation;
    private bool loaded;
    private bool playing;
    private bool loop;
    private float playTime;

    /// <summary>
    /// Marks the resource loaded at once, so LoadComplete is true right after this call.
    /// </summary>
    public void LoadResource(string path, List<string> names)
    {
        resourcePath = path;
        animationNames = names;
        loaded = true;
    }

    public bool LoadComplete()
    {
        return loaded;
    }

    public void Play(string name, bool isLoop)
    {
        currentAnimation = name;
        loop = isLoop;
        playing = true;
        // Restarting, even the same name, resets the one-shot timer.
        playTime = 0f;
    }

    public bool IsPlay()
    {
        return playing;
    }

    public void UnloadResource()
    {
        loaded = false;
        playing = false;
    }

    void Update()
    {
        // A looping animation never times out; a one-shot stops when accumulated time reaches one
        // second, about 60 frames at 60 fps.
        if (playing && !loop)
        {
            playTime += Time.deltaTime;
            playing = playTime < ACTION_TIME;
        }
    }
}
