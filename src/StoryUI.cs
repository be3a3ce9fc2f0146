/*
 * Runs a story screen: on start it fills the numbered child panels with guide text, sizes them for
 * the column in Mainload.SetData[4] and turns on the sibling KaiChangBGM_C. Pressing QuitBT or the
 * key in Mainload.FastKey[0] turns that sibling off, then swaps this screen for the sibling
 * InitGameUI. EndShow does the swap alone when it is called from outside.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StoryUI : MonoBehaviour
{
    int ShowIndex;


    // Start is called before the first frame update
    void Start()
    {
        transform.Find("QuitBT").GetComponent<Button>().onClick.AddListener(CancelBT);
        InitData();
        InitShow();
        initSize();
        // The story's animation started its music with this event as it began.
        StartMusic();
    }

    void Update()
    {
        //esc键触发
        if (Input.GetKeyDown(Mainload.FastKey[0]))
        {
            CancelBT();
        }
    }

    //初始化大小
    void initSize()
    {
        // Column 0 gets an 850-wide log bar for panels 7 to 10 and moves the quit label 10 units
        // left. Any other column gets per-panel widths from 1000 to 1500 and no offset; heights
        // stay 65.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("7").Find("ManLog").GetComponent<RectTransform>().sizeDelta = new Vector2(850, 65);
            transform.Find("8").Find("ManLog").GetComponent<RectTransform>().sizeDelta = new Vector2(850, 65);
            transform.Find("9").Find("ManLog").GetComponent<RectTransform>().sizeDelta = new Vector2(850, 65);
            transform.Find("10").Find("ManLog").GetComponent<RectTransform>().sizeDelta = new Vector2(850, 65);
            transform.Find("QuitBT").Find("Text").localPosition = new Vector3(-10, 1.5f, 0);
        }
        else
        {
            transform.Find("7").Find("ManLog").GetComponent<RectTransform>().sizeDelta = new Vector2(1400, 65);
            transform.Find("8").Find("ManLog").GetComponent<RectTransform>().sizeDelta = new Vector2(1500, 65);
            transform.Find("9").Find("ManLog").GetComponent<RectTransform>().sizeDelta = new Vector2(1000, 65);
            transform.Find("10").Find("ManLog").GetComponent<RectTransform>().sizeDelta = new Vector2(1200, 65);
            transform.Find("QuitBT").Find("Text").localPosition = new Vector3(0, 1.5f, 0);
        }
    }

    //初始化数据
    void InitData()
    {
        // Children 4 to 11 take consecutive guide entries 39 to 47; panel 10 has two labels, A and
        // B, so it uses two entries, 45 and 46.
        transform.Find("4/ManLog/Text").GetComponent<Text>().text = AllText.PreGameGuideText[39][Mainload.SetData[4]];
        transform.Find("5/ManLog/Text").GetComponent<Text>().text = AllText.PreGameGuideText[40][Mainload.SetData[4]];
        transform.Find("6/ManLog/Text").GetComponent<Text>().text = AllText.PreGameGuideText[41][Mainload.SetData[4]];

        transform.Find("7/ManLog/Text").GetComponent<Text>().text = AllText.PreGameGuideText[42][Mainload.SetData[4]];
        transform.Find("8/ManLog/Text").GetComponent<Text>().text = AllText.PreGameGuideText[43][Mainload.SetData[4]];
        transform.Find("9/ManLog/Text").GetComponent<Text>().text = AllText.PreGameGuideText[44][Mainload.SetData[4]];
        transform.Find("10/ManLog/A").GetComponent<Text>().text = AllText.PreGameGuideText[45][Mainload.SetData[4]];
        transform.Find("10/ManLog/B").GetComponent<Text>().text = AllText.PreGameGuideText[46][Mainload.SetData[4]];

        transform.Find("11/ManLog/Text").GetComponent<Text>().text = AllText.PreGameGuideText[47][Mainload.SetData[4]];
    }

    //初始化显示部分
    void InitShow()
    {
        // "@" in the label template is replaced by the quit key's name, so the label names the
        // same key that Update checks.
        transform.Find("QuitBT/Text").GetComponent<Text>().text = AllText.Text_UIA[49][Mainload.SetData[4]].Replace("@", Mainload.FastKey[0].ToString());
        transform.Find("QuitBT").gameObject.SetActive(true);
    }

    //关闭界面
    void CancelBT()
    {
        // The music is stopped here rather than in EndShow, so calling EndShow on its own leaves
        // KaiChangBGM_C active.
        transform.parent.Find("KaiChangBGM_C").gameObject.SetActive(false);
        EndShow();
    }
    //播放开始动画
    public void StartMusic()
    {
        transform.parent.Find("KaiChangBGM_C").gameObject.SetActive(true);
    }
    public void EndShow()
    {
        transform.parent.Find("InitGameUI").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
