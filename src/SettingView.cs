/*--------------------单机版--------------------*/
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;
using System;

/// <summary>
/// Binds the settings screen to the UI type that UIManager registers under the name SettingView.
/// </summary>
public class SettingContext : BaseContext
{
    public SettingContext() : base(Singleton<UIManager>.Instance.GetUIType("SettingView")) { }
}

public class SettingView : BaseView {
    GameObject musicOn;
    GameObject musicOff;
    GameObject soundOn;
    GameObject soundOff;

    Button backButton;
    Button musicButton;
    Button soundButton;
    Button rateButton;
    Button emailButton;
    Button shareButton;

    //玩家信息
    Text hitRateText;
    Text headshotRateText;
    Text killCountText;
    Text deathCountText;
    Text gameTimeText;
    Text totalCoinCountText;

    void OnEnable()
    {

    }

    void OnDestroy()
    {
    }


    void OnDisable()
    {

    }

    /// <summary>
    /// Finds the child widgets by path, fills the player statistics from the profile and hooks the
    /// buttons. OnEnter and OnResume do not refresh these figures.
    /// </summary>
    public override void InitOnce()
    {
        base.InitOnce();

        musicOff = transform.Find("Music/musicOff").gameObject;
        soundOff = transform.Find("Sound/soundOff").gameObject;
        backButton = transform.Find("Return").GetComponent<Button>();
        musicButton = transform.Find("Music").GetComponent<Button>();
        soundButton = transform.Find("Sound").GetComponent<Button>();
        rateButton = transform.Find("Rate").GetComponent<Button>();
        emailButton = transform.Find("Email").GetComponent<Button>();
        shareButton = transform.Find("Share").GetComponent<Button>();


        hitRateText = transform.Find("PlayerInfo/Image/HitRate").GetComponent<Text>();
        headshotRateText = transform.Find("PlayerInfo/Image/HeadShotRate").GetComponent<Text>();
        killCountText = transform.Find("PlayerInfo/Image/KillCount").GetComponent<Text>();
        deathCountText = transform.Find("PlayerInfo/Image/DeathCount").GetComponent<Text>();
        gameTimeText = transform.Find("PlayerInfo/Image/GameTime").GetComponent<Text>();
        totalCoinCountText = transform.Find("PlayerInfo/Image/TotalCoinCount").GetComponent<Text>();


        // The counts are read into floats so the divisions below keep their fractions.
        float shotNum = GameData.Instance.profileData.TotalShotNum;
        float hitTargetNum = GameData.Instance.profileData.HitTargetNum;
        float headShotNum = GameData.Instance.profileData.HeadShotNum;

        // Zero shots shows 0.00% rather than dividing by zero; otherwise 37 hits out of 50 shots
        // prints 74.00%.
        if (shotNum <=0) {
            hitRateText.text = LTLocalization.GetText("156") + ":0.00%";
        } else {
            hitRateText.text = LTLocalization.GetText("156") + ":" + string.Format("{0:N2}", hitTargetNum / shotNum * 100) + "%";
        }

        // The headshot rate is taken over hits, not shots: 5 headshots out of 37 hits prints
        // 13.51%, and zero hits shows 0.00%.
        if (hitTargetNum <=0) {
            headshotRateText.text = LTLocalization.GetText("157") + ":0.00%";
        }else
        headshotRateText.text = LTLocalization.GetText("157") + ":" + string.Format("{0:N2}", headShotNum / hitTargetNum * 100) + "%";
        
        killCountText.text = LTLocalization.GetText("158") + ":" +GameData.Instance.profileData.KillMonsterNum;
        deathCountText.text = LTLocalization.GetText("159") + ":" +GameData.Instance.profileData.DeadNum;

        // GameTime is read as a count of seconds; 3725 gives 1H2M5S.
        TimeSpan ts = new TimeSpan(0, 0, GameData.Instance.profileData.GameTime);
        // TotalHours is cast to int, so hours keep counting past a day: 90000 seconds shows
        // 25H0M0S.
        gameTimeText.text = LTLocalization.GetText("160") + ":" + (int)ts.TotalHours + "H" + ts.Minutes + "M" + ts.Seconds + "S";

        // Both off icons are synced to the audio manager's current state before any click.
        RefreshMusicStatus();
        RefreshSoundStatus();
        backButton.onClick.AddListener(Back);
        musicButton.onClick.AddListener(Music);
        soundButton.onClick.AddListener(Sound);
        rateButton.onClick.AddListener(Rate);
        emailButton.onClick.AddListener(Email);
        shareButton.onClick.AddListener(Share);
    }

    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);
    }

    public override void OnExit(BaseContext context)
    {
        base.OnExit(context);
        // The view object is destroyed on exit instead of being kept.
        Destroy(gameObject);
    }

    public override void OnPause(BaseContext context)
    {
        base.OnPause(context);
    }

    public override void OnResume(BaseContext context)
    {
        base.OnResume(context);
    }

    void Back()
    {
        ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        Singleton<ContextManager>.Instance.Pop();
    }

    void Music()
    {
        // The stored flag is flipped first, then the off icon is redrawn to match it.
        ZendaRa.AudioManager.Instance.MusicStatus = !ZendaRa.AudioManager.Instance.MusicStatus;
        RefreshMusicStatus();
        ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
    }

    void Sound()
    {
        ZendaRa.AudioManager.Instance.SoundStatus = !ZendaRa.AudioManager.Instance.SoundStatus;
        RefreshSoundStatus();
        ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
    }

    void Rate()
    {
        ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        Utility.RateUs();
    }

    void Email()
    {
        ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        // The developer address from the plugin config is passed to the mail helper.
        Utility.SendEmail(ZendaRaData.Instance.pluginManagerConfig.developerEmail);
    }

    void Share()
    {
        ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        Utility.Share();
    }

    /// <summary>
    /// Only the off overlay is toggled; the on state is shown by hiding it.
    /// </summary>
    void RefreshMusicStatus()
    {
        if (ZendaRa.AudioManager.Instance.MusicStatus)
        {
            musicOff.SetActive(false);
        }else
        {
            musicOff.SetActive(true);
        }
    }

    void RefreshSoundStatus()
    {
        if (ZendaRa.AudioManager.Instance.SoundStatus)
        {
            soundOff.SetActive(false);
        }else
        {
            soundOff.SetActive(true);
        }
    }
}
