/*
 * Plays every race and menu sound from AudioSources set in the inspector, and keeps the music and
 * sound switches in PlayerPrefs between launches. Each Play or Stop method returns at once when
 * its switch is off. SetMusic and SetPlaySound also enable or disable the sources themselves.
 * Music follows the scene: onEnterScene plays the in-game track in the two race scenes and the
 * out-of-game track everywhere else. carRunning crossfades three looped engine sources by engine
 * speed.
 */
using UnityEngine;

public class AudioManager : SingletonObject<AudioManager> {

    /// <summary>
    /// 比赛倒计时-等待声音
    /// </summary>
    [SerializeField]
    private AudioSource myCarWait;

    /// <summary>
    /// 比赛倒计时-等待声音
    /// </summary>
    [SerializeField]
    private AudioSource otherCarWait;

    /// <summary>
    /// 比赛声音1
    /// </summary>
    [SerializeField]
    private AudioSource FX_race_startlight1;

    /// <summary>
    /// 比赛声音2
    /// </summary>
    [SerializeField]
    private AudioSource FX_race_startlight2;

    /// <summary>
    /// 赛车引擎声音
    /// </summary>
    [SerializeField]
    private AudioSource FX_race_engine1;

    /// <summary>
    /// 赛车引擎声音
    /// </summary>
    [SerializeField]
    private AudioSource FX_race_engine2;

    /// <summary>
    /// 赛车引擎声音
    /// </summary>
    [SerializeField]
    private AudioSource FX_race_engine3;

    /// <summary>
    /// 赛车换挡声音
    /// </summary>
    [SerializeField]
    private AudioSource changeG;

    /// <summary>
    /// 赛车no2加速声音
    /// </summary>
    [SerializeField]
    private AudioSource no2_1;

    /// <summary>
    /// 赛车no2加速声音
    /// </summary>
    [SerializeField]
    private AudioSource no2_2;

    /// <summary>
    /// 赛车尾火声音
    /// </summary>
    [SerializeField]
    private AudioSource exhaust;

    /// <summary>
    /// 游戏中背景音乐
    /// </summary>
    [SerializeField]
    private AudioSource ingame;

    /// <summary>
    /// 游戏外背景音乐
    /// </summary>
    [SerializeField]
    private AudioSource outgame;

    /// <summary>
    /// 比赛过程中撞线
    /// </summary>
    [SerializeField]
    private AudioSource FX_race_Crossline;

    /// <summary>
    /// 比赛结算界面声音
    /// </summary>
    [SerializeField]
    private AudioSource FX_UI_Conclusion;

    /// <summary>
    /// 车辆升级声音
    /// </summary>
    [SerializeField]
    private AudioSource FX_UI_Upgrade;

    /// <summary>
    /// 开始比赛按钮音乐
    /// </summary>
    [SerializeField]
    private AudioSource FX_UI_startrace;

    /// <summary>
    /// 选择使用车辆按钮声音
    /// </summary>
    [SerializeField]
    private AudioSource FX_UI_CarUsed;

    /// <summary>
    /// 通用按钮声音
    /// </summary>
    [SerializeField]
    private AudioSource FX_UI_button;

    /// <summary>
    /// 选择购买物体按钮音乐
    /// </summary>
    [SerializeField]
    private AudioSource FX_UI_buy;
    /// <summary>
    /// 选择比赛模式按钮音乐
    /// </summary>
    [SerializeField]
    private AudioSource FX_UI_modeselect;

    /// <summary>
    /// Read from PlayerPrefs in Start; SetMusic changes it and saves it.
    /// </summary>
    public bool isOpenMusic = true;

    public bool isOpenSound = true;

    /// <summary>
    /// On first launch both keys are written as 1, so music and sound start on; after that the
    /// saved values are used.
    /// </summary>
    void Start()
    {
        //初始声音播放设置
        if (!PlayerPrefs.HasKey("IsOpenMusic"))
        {
            PlayerPrefs.SetInt("IsOpenMusic", 1);
        }
        if (!PlayerPrefs.HasKey("IsOpenSound"))
        {
            PlayerPrefs.SetInt("IsOpenSound", 1);
        }
        isOpenMusic = PlayerPrefs.GetInt("IsOpenMusic") == 1 ? true : false;
        isOpenSound = PlayerPrefs.GetInt("IsOpenSound") == 1 ? true : false;

        // Keeps this manager, with its sources, alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
        
    }

    public void PlayFX_UI_Conclusion()
    {
        // This has no isOpenSound check; when sound is off, SetPlaySound has disabled this source
        // instead. PlayOneShot lets repeated calls overlap rather than restart the clip.
        FX_UI_Conclusion.PlayOneShot(FX_UI_Conclusion.clip);
    }

    public void PlayFX_race_startlight1()
    {
        // Both start-light sounds play only when GameManager rated the device High.
        if (SingletonObject<GameManager>.Instance.androidSysLevel != AndroidSysLevel.High)
        {
            return;
        }
        if (!isOpenSound)
        {
            return;
        }
        FX_race_startlight1.Play();
    }

    public void PlayFX_race_startlight2()
    {
        if (SingletonObject<GameManager>.Instance.androidSysLevel != AndroidSysLevel.High)
        {
            return;
        }
        if (!isOpenSound)
        {
            return;
        }
        FX_race_startlight2.Play();
    }

    public void PlayFX_UI_startrace()
    {
        if (!isOpenSound)
        {
            return;
        }
        FX_UI_startrace.Play();
    }

    public void PlayFX_UI_Upgrade()
    {
        if (!isOpenSound)
        {
            return;
        }
        FX_UI_Upgrade.Play();
    }

    public void PlayFX_UI_CarUsed()
    {
        if (!isOpenSound)
        {
            return;
        }
        FX_UI_CarUsed.Play();
    }

    public void PlayFX_UI_button()
    {
        if (!isOpenSound)
        {
            return;
        }
        FX_UI_button.Play();
    }

    public void PlayFX_UI_modeselect()
    {
        if (!isOpenSound)
        {
            return;
        }
        FX_UI_modeselect.Play();
    }

    public void StopFX_UI_buy()
    {
        if (!isOpenSound)
        {
            return;
        }
        // Stops the buy sound only if it is currently playing.
        if (FX_UI_buy.isPlaying)
        {
            FX_UI_buy.Stop();
        }

    }

    public void PlayFX_UI_buy()
    {
        if (!isOpenSound)
        {
            return;
        }
        FX_UI_buy.Play();
    }

    public void PlaychangeGear()
    {
        if (!isOpenSound)
        {
            return;
        }
        changeG.Play();
    }

    public void Play_no2_1_Sound()
    {
        if (!isOpenSound)
        {
            return;
        }
        no2_1.Play();
    }

    public void Play_no2_2_Sound()
    {
        if (!isOpenSound)
        {
            return;
        }
        no2_2.Play();
    }

    public void Stop_no2_2_Sound()
    {
        if (!isOpenSound)
        {
            return;
        }
        no2_2.Stop();
    }

    public void PlayIngameSound()
    {
        if (!isOpenMusic)
        {
            return;
        }
        // Starts the in-game track only if it is not playing already, so calling this each frame
        // does not restart it; ReplayInGameBackMusic always restarts it.
        if (!ingame.isPlaying)
        {
            ingame.Play();
        }
    }

    public void StopRaceEngineMusic()
    {
        if (!isOpenSound)
        {
            return;
        }
        if (FX_race_engine1.isPlaying)
        {
            FX_race_engine1.Stop();
        }
        if (FX_race_engine2.isPlaying)
        {
            FX_race_engine2.Stop();
        }
        if (FX_race_engine3.isPlaying)
        {
            FX_race_engine3.Stop();
        }
    }

    public void PlayCrossLineSound()
    {
        if (!isOpenSound)
        {
            return;
        }
        if (!FX_race_Crossline.isPlaying)
        {
            FX_race_Crossline.Play();
        }
    }

    public void ReplayInGameBackMusic()
    {
        if (!isOpenMusic)
        {
            return;
        }
        ingame.Play();
    }


    /// <summary>
    /// With music off this returns without stopping anything. Each source is checked for null
    /// before use, and a track already playing is left alone, so entering a scene that uses the
    /// same track does not restart it.
    /// </summary>
    public void onEnterScene(GameScene scene)
    {
        if (!isOpenMusic)
        {
            return;
        }
        if (scene == GameScene.CityScene || scene == GameScene.DesertScene)
        {
            if (outgame != null)
            {
                outgame.Stop();
            }
            if (ingame != null && !ingame.isPlaying)
            {
                ingame.Play();
            }
            return;
        }
        if (ingame != null)
        {
            ingame.Stop();
        }
        if (outgame != null && !outgame.isPlaying)
        {
            outgame.Play();
        }
    }

    public void GameWaitStart()
    {
        if (!isOpenSound)
        {
            return;
        }
        myCarWait.Play();
        otherCarWait.Play();
    }

    public void GameWaitStop()
    {
        if (!isOpenSound)
        {
            return;
        }
        myCarWait.Stop();
        otherCarWait.Stop();
    }

    public void ContestReadyToGo()
    {
        if (!isOpenSound)
        {
            return;
        }
        // Does the same as GameWaitStop: both waiting sounds stop.
        myCarWait.Stop();
        otherCarWait.Stop();
    }

    /// <summary>
    /// 设置赛车引擎声音播放
    /// </summary>
    /// <param name="m_R">传入参数：m_R</param>
    /// <param name="m_R1">传入参数：m_R1</param>
    /// <param name="m_R2">传入参数：m_R2</param>
    public void carRunning(float m_R, float m_R1, float m_R2)
    {
        // Engine speed m_R moves through five bands set by m_R1 and m_R2, each edge 250 wide.
        // Engine 1 plays alone, then fades out against engine 2 over 500 around m_R1. Engine 2
        // then plays alone, and fades out against engine 3 around m_R2 before engine 3 plays
        // alone. Example with m_R1 3000, m_R2 6000 and m_R 3000: volumes are (3250-3000)/500 = 0.5
        // and (3000-2750)/500 = 0.5. Pitch 1 is 0.7+0.9*3000/3250, about 1.53, and pitch 2 is
        // 0.71+0.89*250/3500, about 0.77. If m_R2 - m_R1 is 500 or less, the engine-2-only band is
        // empty.
        if (!isOpenSound)
        {
            return;
        }
        AudioSource audio_sound1 = FX_race_engine1;
        AudioSource audio_sound2 = FX_race_engine2;
        AudioSource audio_sound3 = FX_race_engine3;

        if (m_R < (m_R1 - 250.0F))
        {
            if (!audio_sound1.isPlaying)
            {
                audio_sound1.Play();
            }
            if (audio_sound2.isPlaying)
            {
                audio_sound2.Stop();
            }
            if (audio_sound3.isPlaying)
            {
                audio_sound3.Stop();
            }

            // Pitch 1 rises from 0.7 at speed 0 to 1.6 at m_R1+250, where engine 1 fades out
            // entirely.
            audio_sound1.pitch = 0.7f + 0.9f * (m_R) / (m_R1 + 250.0F);
            audio_sound1.volume = 1;
        }
        else if (m_R < (m_R1 + 250.0F))
        {
            if (!audio_sound1.isPlaying)
            {
                audio_sound1.Play();
            }
            if (!audio_sound2.isPlaying)
            {
                audio_sound2.Play();
            }
            if (audio_sound3.isPlaying)
            {
                audio_sound3.Stop();
            }
            audio_sound1.pitch = 0.7f + 0.9f * (m_R) / (m_R1 + 250.0F);
            audio_sound1.volume = (m_R1 + 250.0F - m_R) / 500;

            // Pitch 2 rises from 0.71 at m_R1-250 to 1.6 at m_R2+250. The same formula is used in
            // every band where engine 2 plays, so its pitch does not jump between bands.
            audio_sound2.pitch = 0.71f + 0.89f * (m_R - (m_R1 - 250.0F)) / (m_R2 + 250.0F - (m_R1 - 250.0F));
            audio_sound2.volume = (m_R - (m_R1 - 250.0F)) / 500;
        }
        else if (m_R < (m_R2 - 250.0F))
        {
            if (audio_sound1.isPlaying)
            {
                audio_sound1.Stop();
            }
            if (!audio_sound2.isPlaying)
            {
                audio_sound2.Play();
            }
            if (audio_sound3.isPlaying)
            {
                audio_sound3.Stop();
            }
            audio_sound2.pitch = 0.71f + 0.89f * (m_R - (m_R1 - 250.0F)) / (m_R2 + 250.0F - (m_R1 - 250.0F));
            audio_sound2.volume = 1;
        }
        else if (m_R < (m_R2 + 250.0F))
        {
            if (audio_sound1.isPlaying)
            {
                audio_sound1.Stop();
            }
            if (!audio_sound2.isPlaying)
            {
                audio_sound2.Play();
            }
            if (!audio_sound3.isPlaying)
            {
                audio_sound3.Play();
            }
            audio_sound2.pitch = 0.71f + 0.89f * (m_R - (m_R1 - 250.0F)) / (m_R2 + 250.0F - (m_R1 - 250.0F));
            audio_sound2.volume = (m_R2 + 250.0F - m_R) / 500;

            // Pitch 3 starts at 0.82 at m_R2-250 and has no upper limit, so it keeps rising with
            // speed in the last band.
            audio_sound3.pitch = 0.82f + 0.48f * (m_R - (m_R2 - 250.0F)) / (m_R2 - m_R1 + 250.0F);
            audio_sound3.volume = (m_R - (m_R2 - 250.0F)) / 500;
        }
        else
        {
            if (audio_sound1.isPlaying)
            {
                audio_sound1.Stop();
            }
            if (audio_sound2.isPlaying)
            {
                audio_sound2.Stop();
            }
            if (!audio_sound3.isPlaying)
            {
                audio_sound3.Play();
            }
            audio_sound3.pitch = 0.82f + 0.48f * (m_R - (m_R2 - 250.0F)) / (m_R2 - m_R1 + 250.0F);
            audio_sound3.volume = 1;
        }
    }

    public void StopCarSound()
    {
        if (!isOpenSound)
        {
            return;
        }
        FX_race_engine1.Stop();
        FX_race_engine2.Stop();
        FX_race_engine3.Stop();
    }

    /// <summary>
    /// Saves the choice and turns both music sources on or off. It then reapplies the current
    /// scene, so turning music back on starts the right track.
    /// </summary>
    public void SetMusic(bool value)
    {
        isOpenMusic = value;
        PlayerPrefs.SetInt("IsOpenMusic", value ? 1 : 0);
        ingame.enabled = value;
        outgame.enabled = value;
        onEnterScene(SingletonObject<GameManager>.Instance.m_currentScene);

    }

    /// <summary>
    /// Only the sources listed here are enabled or disabled. The CarUsed, button, buy, modeselect
    /// and exhaust sources are left as they are; their Play methods depend only on isOpenSound.
    /// </summary>
    public void SetPlaySound(bool value)
    {
        isOpenSound = value;
        PlayerPrefs.SetInt("IsOpenSound", value ? 1 : 0);
        myCarWait.enabled = value;
        otherCarWait.enabled = value;
        FX_race_startlight1.enabled = value;
        FX_race_startlight2.enabled = value;
        FX_race_engine1.enabled = value;
        FX_race_engine2.enabled = value;
        FX_race_engine3.enabled = value;
        changeG.enabled = value;
        no2_1.enabled = value;
        no2_2.enabled = value;
        FX_race_Crossline.enabled = value;
        FX_UI_Conclusion.enabled = value;
        FX_UI_Upgrade.enabled = value;
        FX_UI_startrace.enabled = value;
    }
    
    /// <summary>
    /// Only stops the crossing-line and engine sounds, each one only if it is playing; this method
    /// itself plays nothing.
    /// </summary>
    public void playShowConclusionSound()
    {
        if (!isOpenSound)
        {
            return;
        }
        if (FX_race_Crossline.isPlaying)
        {
            FX_race_Crossline.Stop();
        }
        if (FX_race_engine1.isPlaying)
        {
            FX_race_engine1.Stop();
        }
        if (FX_race_engine2.isPlaying)
        {
            FX_race_engine2.Stop();
        }
        if (FX_race_engine3.isPlaying)
        {
            FX_race_engine3.Stop();
        }
    }

}
