using UnityEngine;
using UnityEngine.SceneManagement;

public class PreGameGuide : MonoBehaviour
{
    private int OrderIndex_last;


    // Start is called before the first frame update
    void Start()
    {
        // The guide is the first game's (a slot with no saved game): a saved game has none.
        gameObject.SetActive(Mainload.isFirstGame);
        initData();
        initShow();
    }

    void FixedUpdate()
    {
        updateShow();
    }

    void initData()
    {
        // Both start at -1, so the first FixedUpdate sees no change; initShow shows child "-1"
        // directly.
        Mainload.PreOrderIndex = -1;
        OrderIndex_last = -1;
    }

    /// <summary>
    /// 初始化当前显示
    /// </summary>
    void initShow()
    {
        transform.Find(Mainload.PreOrderIndex.ToString()).gameObject.SetActive(true);
    }



    /// <summary>
    /// 按时更新目前指令序列
    /// </summary>
    void updateShow()
    {
        //如果当前有更新
        if (OrderIndex_last != Mainload.PreOrderIndex)
        {
            // An index of childCount - 2 or more loads Story instead of showing a panel, so adding
            // children to this object moves the end of the sequence.
            if (Mainload.PreOrderIndex >= transform.childCount - 2)
            {
                Mainload.IsPreGuideFinish = true;
                SaveData.SaveSetData();
                SceneManager.LoadScene("Story");
            }
            else
            {
                transform.Find(OrderIndex_last.ToString()).gameObject.SetActive(false);
                transform.Find(Mainload.PreOrderIndex.ToString()).gameObject.SetActive(true);
            }


            //新手引导时播放其他音乐
            if (Mainload.PreOrderIndex == 1)
            {
                transform.Find("KaiChangBGM_B").gameObject.SetActive(true);
            }

            OrderIndex_last = Mainload.PreOrderIndex;
        }
    }



}
