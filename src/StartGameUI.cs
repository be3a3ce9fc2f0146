/*
 * Drives the start menu. Two parallel button layouts, children "0" and "1", are wired to the same
 * handlers. Each time the menu is enabled it shows only the layout that matches SetData[4] and
 * refreshes that layout's captions from Text_UIA. Most buttons hand off by activating a sibling
 * panel under the parent and deactivating this menu, so returning to the menu runs OnEnable again.
 * At Start the version text is shown, and the notice panel opens once if the stored read ID
 * differs from the current notice ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGameUI : MonoBehaviour
{
    void Start()
    {
        // Both layouts get listeners so either one works whichever layout SetData[4] selects
        // later. Only the feedback buttons differ: FanKuiBTA serves layout "0" and FanKuiBTB
        // serves layout "1".
        transform.Find("0").Find("StartBT").GetComponent<Button>().onClick.AddListener(StartBT);
        transform.Find("0").Find("SetBT").GetComponent<Button>().onClick.AddListener(SetBT);
        transform.Find("0").Find("HelpBT").GetComponent<Button>().onClick.AddListener(HelpBT);
        transform.Find("0").Find("DelCunBT").GetComponent<Button>().onClick.AddListener(DelCunBT);
        transform.Find("0").Find("QuitBT").GetComponent<Button>().onClick.AddListener(QuitBT);
        transform.Find("0").Find("FanKuiBT").GetComponent<Button>().onClick.AddListener(FanKuiBTA);
        transform.Find("0").Find("GongGaoBT").GetComponent<Button>().onClick.AddListener(GongGaoBT);

        transform.Find("1").Find("StartBT").GetComponent<Button>().onClick.AddListener(StartBT);
        transform.Find("1").Find("SetBT").GetComponent<Button>().onClick.AddListener(SetBT);
        transform.Find("1").Find("HelpBT").GetComponent<Button>().onClick.AddListener(HelpBT);
        transform.Find("1").Find("DelCunBT").GetComponent<Button>().onClick.AddListener(DelCunBT);
        transform.Find("1").Find("QuitBT").GetComponent<Button>().onClick.AddListener(QuitBT);
        transform.Find("1").Find("FanKuiBT").GetComponent<Button>().onClick.AddListener(FanKuiBTB);
        transform.Find("1").Find("GongGaoBT").GetComponent<Button>().onClick.AddListener(GongGaoBT);
        initShow();
    }
    /// <summary>
    /// Runs on every activation, and before Start on the first one, so the captions follow any
    /// SetData[4] change made while another panel was open.
    /// </summary>
    void OnEnable()
    {
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("VisionShow").GetComponent<Text>().text = Mainload.Vision_now;
        // The ID is recorded before the panel opens, so each new GongGaoID value opens the notice
        // automatically only once. GongGaoBT then hides this menu, so OnEnable runs again when it
        // comes back.
        if (Mainload.GongGaoID_Read != Mainload.GongGaoID)
        {
            Mainload.GongGaoID_Read = Mainload.GongGaoID;
            GongGaoBT();
        }
    }
    void OnEnableShow()
    {

        // A value of 0 selects layout "0", and any other value selects layout "1". Both branches
        // fill their captions from the same Text_UIA rows, indexed by SetData[4].
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("0").gameObject.SetActive(true);
            transform.Find("1").gameObject.SetActive(false);
            //初始化显示文字

            transform.Find("0").Find("StartBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[0][Mainload.SetData[4]];
            transform.Find("0").Find("SetBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1][Mainload.SetData[4]];
            transform.Find("0").Find("HelpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[2][Mainload.SetData[4]];
            transform.Find("0").Find("DelCunBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1333][Mainload.SetData[4]];
            transform.Find("0").Find("QuitBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[3][Mainload.SetData[4]];
            transform.Find("0").Find("FanKuiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1385][Mainload.SetData[4]];
            transform.Find("0").Find("GongGaoBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1386][Mainload.SetData[4]];
        }
        else
        {
            transform.Find("0").gameObject.SetActive(false);
            transform.Find("1").gameObject.SetActive(true);
            //初始化显示文字
            transform.Find("1").Find("StartBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[0][Mainload.SetData[4]];
            transform.Find("1").Find("SetBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1][Mainload.SetData[4]];
            transform.Find("1").Find("HelpBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[2][Mainload.SetData[4]];
            transform.Find("1").Find("DelCunBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1333][Mainload.SetData[4]];
            transform.Find("1").Find("QuitBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[3][Mainload.SetData[4]];
            transform.Find("1").Find("FanKuiBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1385][Mainload.SetData[4]];
            transform.Find("1").Find("GongGaoBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1386][Mainload.SetData[4]];       
        }
    }
    void StartBT()
    {
        // Shows the sibling CunDangUI and hides this menu. The settings, help, data-clearing and
        // notice buttons follow the same swap with their own panels.
        transform.parent.Find("CunDangUI").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
     void SetBT()
    {
        transform.parent.Find("SetPanel").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
     void HelpBT()
    {
        transform.parent.Find("HelpPanel").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }   void DelCunBT()
    {
        transform.parent.Find("ClearDataPanel").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
     void FanKuiBTA()
    {
        // Opens an external feedback page in the default browser and leaves the menu active.
        Application.OpenURL("https://wj.qq.com/s2/10000001/abcd/");
    }
     void FanKuiBTB()
    {
        Application.OpenURL("https://forms.gle/ExampleFeedbackForm");
    }
    void GongGaoBT()
    {
        transform.parent.Find("GongGaoPanel").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
     void QuitBT()
    {
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }
}
