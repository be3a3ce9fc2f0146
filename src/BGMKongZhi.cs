/*
 * Drives one AudioSource's music volume from Mainload.SetData[1], a 0 to 100 value divided by 100,
 * so 60 gives 0.6. ShowID 0 plays at once at that volume. ShowID 1 stops the clip and, unless
 * Mainload.isFirstGame is true, starts it after one second with a two-second fade from silence.
 * FixedUpdate then applies any later change to the setting.
 */
using DG.Tweening;
using UnityEngine;

public class BGMKongZhi : MonoBehaviour
{
    /// <summary>
    /// 控制0-退出游戏界面的BGM 控制1-进入游戏界面的BGM
    /// </summary>
    public int ShowID;
    private int MusicV_Last;//用来监测音量

    void Start()
    {
        InitShow();
    }
    /// <summary>
    /// spawn时加载的数据
    /// </summary>
    private void initData()
    {
        MusicV_Last=Mainload.SetData[1];
    }
    /// <summary>
    /// 初始化展示
    /// </summary>
    private void InitShow()
    {
        //游戏内
        if(ShowID == 1)
        {
            transform.GetComponent<AudioSource>().Stop();
            if (Mainload.isFirstGame == false)
            {
                Invoke("ShowMusic", 1f);
            }
        }
        //开始菜单
        else if(ShowID == 0)
        {
            transform.GetComponent<AudioSource>().Play();
            transform.GetComponent<AudioSource>().volume = Mainload.SetData[1]/100f;
        }
    }
    /// <summary>
    /// 开始0-100的过渡播放
    /// </summary>
    private void ShowMusic()
    {
        transform.GetComponent<AudioSource>().Play();
        transform.GetComponent<AudioSource>().volume = 0;
        transform.GetComponent<AudioSource>().DOFade(Mainload.SetData[1]/100f,2f);
    }

    private void FixedUpdate()
    {
        // MusicV_Last starts at 0, so the first fixed step with a nonzero setting also assigns the
        // volume.
        if(MusicV_Last!=Mainload.SetData[1])
        {
            MusicV_Last=Mainload.SetData[1];
            transform.GetComponent<AudioSource>().volume=Mainload.SetData[1]/100f;
        }
    }
}
