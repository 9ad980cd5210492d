/*
 * Static music and sound-effect controller; the constructor sets the singleton and the effect
 * queue, and update must be called every frame to drive it. playMusics fades the current track
 * out, keeps the next in musicToPlay with swapping set, and fades it in at zero volume;
 * hardSwapMusic switches at once. PlaySoundEffectThenMusic stops the music and waits the clip's
 * length before a hard swap. playSoundEffect queues each name once until the next update plays the
 * queue, and update also lowers the music to a quarter while a comms, prompt or event dialog is
 * open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CRSoundManager : FNode
{
    /// <summary>
    /// True while the music source is held at a quarter of the setting.
    /// </summary>
    private static bool halved = false;
    private static bool isPlayingMusic;
    private static List<string> musicToPlay;
    /// <summary>
    /// Applied per update call, not per second: with diviser 1 a fade from 0 to 1 takes 500 calls.
    /// </summary>
    private static float fadeSpeed = 0.002f;
    public static int diviser = 1;
    private static bool fadeOutMusic;
    private static bool fadeInMusic;
    private static string currentSongString = "";
    private static string afterString = "";
    private static float currentMusicVolume;
    private static bool swapping;
    private static CRSoundManager instance;
    private static List<string> soundsToPlay;
    private static AudioClip clip;
    private static float wait;
    private static bool randomize;

    /// <summary>
    /// Must run before playSoundEffect, whose loop reads the list created here.
    /// </summary>
    public CRSoundManager()
    {
        clip = null;
        afterString = "";
        wait = 0;
        instance = this;
        new PLAYLIST();
        soundsToPlay = new List<string>();
    }
    public static string getCurrentMusicString()
    {
        return currentSongString;
    }

    /// <summary>
    /// Plays at once instead of queuing; if fx volume is 0.3 and mod is -0.5, the sum is not above
    /// 0 so it plays at 0.01 and stays audible, and with fx volume 0 nothing plays.
    /// </summary>
    public static void playSoundEffectMOD(string sound, float mod)
    {
        if (SettingsManager.getSoundFXVolume() > 0)
        {
            sound = "sfx/" + sound;
            if (SettingsManager.getSoundFXVolume() + mod <= 0 && SettingsManager.getSoundFXVolume() > 0)//set the modder to the lowest possible so it plays
                FSoundManager.PlaySound(sound, 0.01f);
            else
                FSoundManager.PlaySound(sound, (SettingsManager.getSoundFXVolume() + mod));
        }
        
       
    }

    /// <summary>
    /// The same name requested twice before the next update is played only once.
    /// </summary>
    public static void playSoundEffect(string sound)
    {
        foreach (string str in soundsToPlay)
        {
            if (str == sound)
            {
                return;
            }
        }
        soundsToPlay.Add(sound);
    }

    public static void ActuallyplaySoundEffect(string sound)
    {
        FSoundManager.PlaySound("sfx/" + sound, SettingsManager.getSoundFXVolume());

    }
    public static AudioClip PlaySoundEffectReturnClip(string sound)
    {
        return FSoundManager.PlaySoundGetBackClip("sfx/" + sound, SettingsManager.getSoundFXVolume());
    }

    public static CRSoundManager getInstance()
    {
        return instance;
    }

    /// <summary>
    /// wait is set in seconds from the clip length and counted down by Time.deltaTime in update,
    /// which then hard-swaps to the music; a null clip would throw here.
    /// </summary>
    public static void PlaySoundEffectThenMusic(string sfx, string music)
    {
        randomize = false;

        ALLstopMusic();
        clip = PlaySoundEffectReturnClip(sfx);
        wait = clip.length;
        afterString = music;
    }
    /// <summary>
    /// Does nothing if the same name is current; otherwise it queues a fade-out when music is
    /// playing, or starts the track at 0.1 (0 if music is muted) and fades in.
    /// </summary>
    public static void playMusics(string sound, bool randomizeIt = false)
    {
        if (currentSongString != sound)
        {
            fadeInMusic = false;
            fadeOutMusic = false;
            randomize = randomizeIt;
            clip = null;
            afterString = "";
            wait = 0;
            currentSongString = sound;


            if (musicToPlay == null)
                musicToPlay = new List<string>();

            if (isPlayingMusic)
            {
                fadeInMusic = false;
                fadeOutMusic = true;
                swapping = true;
                musicToPlay.Clear();
                musicToPlay.Add(sound);
            }
            else//start from scratch
            {
                musicToPlay.Clear();
                float atM = 0.1f;
                if (SettingsManager.getMusicVolume() <= 0)
                {
                    atM = 0;
                }

                FSoundManager.PlayMusic(sound, atM);
                if (randomizeIt)
                    Randomize();
                else
                    FSoundManager.getMusicAudioSource().time = 0;

                currentMusicVolume = atM;

                fadeInMusic = true;
                isPlayingMusic = true;
            }
        }
    }
    /// <summary>
    /// Picks a random start between 0 and 0.1 seconds before the clip's end and restarts playback
    /// there.
    /// </summary>
    private static void Randomize()
    {
        if (FSoundManager.getMusicAudioSource() == null || FSoundManager.getMusicAudioSource().clip == null)
            return;

        FSoundManager.getMusicAudioSource().time =UnityEngine.Random.Range(0, FSoundManager.getMusicAudioSource().clip.length - 0.1f);
        FSoundManager.getMusicAudioSource().Play();
        randomize = false;

    }
    /// <summary>
    /// Starts at full setting volume with no fade, and always clears any pending sound-then-music
    /// state even when the song is already current.
    /// </summary>
    public static void hardSwapMusic(string sound, bool randomizeIt)
    {
        if (currentSongString == null || currentSongString != sound)
        {

            if (musicToPlay != null)
                musicToPlay.Clear();
            ALLstopMusic();
            currentSongString = sound;
            FSoundManager.PlayMusic(sound, SettingsManager.getMusicVolume());
            if (randomizeIt)
                Randomize();
            else
                FSoundManager.getMusicAudioSource().time = 0;
            isPlayingMusic = true;

        }
        clip = null;
        afterString = "";
        wait = 0;
    }

    /// <summary>
    /// StopMusic is called only once musicToPlay exists; every flag is reset and the source volume
    /// goes back to the setting.
    /// </summary>
    public static void ALLstopMusic()
    {
        randomize = false;
        clip = null;
        afterString = "";
        wait = 0;
        if (musicToPlay != null)
        {
            FSoundManager.StopMusic();
            musicToPlay.Clear();
        }
        currentSongString = "";
        isPlayingMusic = false;
        fadeInMusic = false;
        fadeOutMusic = false;
        adjustCurrentMusicToSound();
    }

    public static bool IsPlayingMusic()
    {
        return isPlayingMusic;
    }

    /// <summary>
    /// Starts a fade-out rather than stopping, so the track keeps playing until update brings the
    /// volume to 0.
    /// </summary>
    public static void stopMusic()
    {
        clip = null;
        afterString = "";
        wait = 0;
        currentSongString = "";
        isPlayingMusic = false;
        fadeInMusic = false;
        fadeOutMusic = true;
    }

    /// <summary>
    /// The argument is not used; it reports whether the shared effect source is playing anything.
    /// </summary>
    public static bool IsSoundEffectPlaying(string str)
    {
        return FSoundManager.getSoundSource().isPlaying;
    }

    /// <summary>
    /// Overrides any fade or duck in progress by setting the source straight to the setting.
    /// </summary>
    public static void adjustCurrentMusicToSound()
    {
       currentMusicVolume =  SettingsManager.getMusicVolume();
        if (FSoundManager.getMusicAudioSource() != null)
            FSoundManager.getMusicAudioSource().volume = currentMusicVolume;
    }

    public void update()
    {
        // While a sound-then-music wait runs, update returns early, so queued effects, ducking and
        // fades all pause.
        if (clip != null)
        {
            if (wait > 0)
            {
                wait -= Time.deltaTime;
                return;
            }
            else
            {
                clip = null;
                wait = 0;
                hardSwapMusic(afterString, false);
            }
        }

        if (soundsToPlay != null)
        {
            for (int i = 0; i < soundsToPlay.Count; i++)
            {
                ActuallyplaySoundEffect(soundsToPlay[i]);
            }
            soundsToPlay.Clear();
        }

        // Runs once so break can skip the duck logic when comms is open off-planet, leaving halved
        // as it was.
        for (int i = 0; i < 1; i++)
        {
            if (UI_Comms.Active() && !CrewmenManager.onPlanet)
                break;
            else if (UI_Comms.Active() || YesNoPrompt.active() || UI_Events.Active())
            {
                if (halved == false)
                {
                    // The setting is briefly lowered, applied to the source and restored, so only
                    // playback changes; 0.8 becomes 0.2.
                    float olddd = SettingsManager.getMusicVolume();
                    SettingsManager.setMusicVolume(olddd / 4);
                    adjustCurrentMusicToSound();
                    SettingsManager.setMusicVolume(olddd);
                    halved = true;
                }
            }
            else if (halved == true)//recalc
            {
                halved = false;
                currentMusicVolume = SettingsManager.getMusicVolume();
                adjustCurrentMusicToSound();
            }
        }
        // Fades pause while ducked, because they would undo the lowered volume.
        if (!halved)
        {
            if (fadeInMusic == true)
            {
                if (currentMusicVolume < SettingsManager.getMusicVolume())
                {
                    isPlayingMusic = true;
                    currentMusicVolume += fadeSpeed / diviser;
                    if (currentMusicVolume >= SettingsManager.getMusicVolume())
                    {
                        currentMusicVolume = SettingsManager.getMusicVolume();
                        fadeInMusic = false;


                    }
                    FSoundManager.getMusicAudioSource().volume = currentMusicVolume;
                }
            }

            if (fadeOutMusic == true)
            {
                if (FSoundManager.getMusicAudioSource().volume >= 0)
                {
                    currentMusicVolume -= fadeSpeed / diviser;
                    if (currentMusicVolume <= 0)
                    {
                        currentMusicVolume = 0;
                        fadeOutMusic = false;
                        // When a swap is pending, the queued track starts at volume 0 and fades
                        // in; otherwise the fade ends in a stop.
                        if (swapping == true)
                        {
                            if (musicToPlay != null)
                                if (musicToPlay.Count > 0)
                                {
                                    FSoundManager.PlayMusic(musicToPlay[0], currentMusicVolume);
                                    if (randomize)
                                        Randomize();
                                    else
                                        FSoundManager.getMusicAudioSource().time = 0;
                                }
                            fadeInMusic = true;
                            fadeOutMusic = false;
                            swapping = false;
                            musicToPlay.Clear();

                        }
                        else
                        {
                            if (musicToPlay != null)
                                if (musicToPlay.Count > 0)
                                    stopMusic();
                                else
                                    ALLstopMusic();
                            else
                                ALLstopMusic();
                            fadeOutMusic = false;
                        }
                    }
                    else
                        FSoundManager.getMusicAudioSource().volume = currentMusicVolume;
                }
            }
        }
    }
}
