/*
 * Scene singleton that plays sound effects. Each public method passes its own AudioSource and
 * AudioClip pair, assigned in the Inspector, to one private helper that plays the clip once.
 * PlayOneShot lets a sound start while an earlier one on the same source is still playing. An
 * unassigned source or clip makes the call silent instead of throwing.
 */
using UnityEngine;

/// <summary>
/// 音效控制：每个音效一个AudioSource和一个AudioClip
/// </summary>
public class VoiceContorller : MonoBehaviour
{
    /// <summary>
    /// This is set in Awake, so it stays null until this object's Awake has run. If several
    /// instances exist, it holds the last one to wake.
    /// </summary>
    public static VoiceContorller Instence = null;

    /// <summary>
    /// Assigned in the Inspector in pairs, each source with the clip of the same name. A pair left
    /// empty only silences its own method.
    /// </summary>
    public AudioSource m_BadSource;
    public AudioClip m_BadClip;
    public AudioSource m_BianPangOrLoseSource;
    public AudioClip m_BianPangOrLoseClip;
    public AudioSource m_BianShouOrWinSource;
    public AudioClip m_BianShouOrWinClip;
    public AudioSource m_ChushuiSource;
    public AudioClip m_ChushuiClip;
    public AudioSource m_CoinSource;
    public AudioClip m_CoinClip;
    public AudioSource m_DiJiSource;
    public AudioClip m_DiJiClip;
    public AudioSource m_DianjiBtnSource;
    public AudioClip m_DianjiBtnClip;
    public AudioSource m_GoodSource;
    public AudioClip m_GoodClip;
    public AudioSource m_GouMaiSource;
    public AudioClip m_GouMaiClip;
    public AudioSource m_GreatSource;
    public AudioClip m_GreatClip;
    public AudioSource m_JiaQianSource;
    public AudioClip m_JiaQianClip;
    public AudioSource m_JuanXianSource;
    public AudioClip m_JuanXianClip;
    public AudioSource m_KaChaSource;
    public AudioClip m_KaChaClip;
    public AudioSource m_KaiXiangSource;
    public AudioClip m_KaiXiangClip;
    public AudioSource m_LaJiSource;
    public AudioClip m_LaJiClip;
    public AudioSource m_PerfactSource;
    public AudioClip m_PerfactClip;
    public AudioSource m_PuTongJieSuanSource;
    public AudioClip m_PuTongJieSuanClip;
    public AudioSource m_PuTongYuSource;
    public AudioClip m_PuTongYuClip;
    public AudioSource m_SPecailCoinSource;
    public AudioClip m_SPecailCoinClip;
    public AudioSource m_ShengJiSource;
    public AudioClip m_ShengJiClip;
    public AudioSource m_TeShuYuSource;
    public AudioClip m_TeShuYuClip;
    public AudioSource m_XiYouYuSource;
    public AudioClip m_XiYouYuClip;
    public AudioSource m_XinTuPianSource;
    public AudioClip m_XinTuPianClip;

    private void Awake()
    {
        Instence = this;
    }

    //播放一次
    private void Play(AudioSource source, AudioClip clip)
    {
        // Unity's overloaded null check also treats a destroyed AudioSource or clip as null, so
        // those are skipped as well.
        if (source != null && clip != null)
        {
            // PlayOneShot does not change source.clip or stop other sounds, and it uses the
            // source's own volume and settings.
            source.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// Each public method is a fixed source and clip pairing. To add a sound, add both fields and a
    /// method that passes them to Play.
    /// </summary>
    public void PlayBad()
    {
        Play(m_BadSource, m_BadClip);
    }

    public void PlayBianPangOrLose()
    {
        Play(m_BianPangOrLoseSource, m_BianPangOrLoseClip);
    }

    public void PlayBianShouOrWin()
    {
        Play(m_BianShouOrWinSource, m_BianShouOrWinClip);
    }

    public void PlayChushui()
    {
        Play(m_ChushuiSource, m_ChushuiClip);
    }

    public void PlayCoin()
    {
        Play(m_CoinSource, m_CoinClip);
    }

    public void PlayDiJi()
    {
        Play(m_DiJiSource, m_DiJiClip);
    }

    public void PlayDianjiBtn()
    {
        Play(m_DianjiBtnSource, m_DianjiBtnClip);
    }

    public void PlayGood()
    {
        Play(m_GoodSource, m_GoodClip);
    }

    public void PlayGouMai()
    {
        Play(m_GouMaiSource, m_GouMaiClip);
    }

    public void PlayGreat()
    {
        Play(m_GreatSource, m_GreatClip);
    }

    public void PlayJiaQian()
    {
        Play(m_JiaQianSource, m_JiaQianClip);
    }

    public void PlayJuanXian()
    {
        Play(m_JuanXianSource, m_JuanXianClip);
    }

    public void PlayKaCha()
    {
        Play(m_KaChaSource, m_KaChaClip);
    }

    public void PlayKaiXiang()
    {
        Play(m_KaiXiangSource, m_KaiXiangClip);
    }

    public void PlayLaJi()
    {
        Play(m_LaJiSource, m_LaJiClip);
    }

    public void PlayPerfact()
    {
        Play(m_PerfactSource, m_PerfactClip);
    }

    public void PlayPuTongJieSuan()
    {
        Play(m_PuTongJieSuanSource, m_PuTongJieSuanClip);
    }

    public void PlayPuTongYu()
    {
        Play(m_PuTongYuSource, m_PuTongYuClip);
    }

    public void PlaySPecailCoin()
    {
        Play(m_SPecailCoinSource, m_SPecailCoinClip);
    }

    public void PlayShengJi()
    {
        Play(m_ShengJiSource, m_ShengJiClip);
    }

    public void PlayTeShuYu()
    {
        Play(m_TeShuYuSource, m_TeShuYuClip);
    }

    public void PlayXiYouYu()
    {
        Play(m_XiYouYuSource, m_XiYouYuClip);
    }

    public void PlayXinTuPian()
    {
        Play(m_XinTuPianSource, m_XinTuPianClip);
    }
}
