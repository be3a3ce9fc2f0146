using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bottom bar. Six buttons raise the flags of the main panels, in the order of their tips 0–5 and
/// of their hot keys FastKey[8]…FastKey[13]; FastKey[0] opens the pause menu; the time buttons
/// (tips 8 and 9) and FastKey[1] stop and restart the clock. Keys act only while no panel is shown.
/// </summary>
public class MainUI_BottomUI : MonoBehaviour
{
    // 按钮顺序：族谱、建造、地图、库存、马匹、账目（提示0-5，快捷键8-13）
    private readonly string[] PanelBT = { "ZupuBT", "BuildBT", "MapBT", "KuCunBT", "HorseBT", "ZhangMuBT" };
    private bool isShowPanel_Last;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < PanelBT.Length; i++)
        {
            int index = i;
            transform.Find(PanelBT[i]).GetComponent<Button>().onClick.AddListener(() => { OpenPanel(index); });
        }
        transform.Find("TimeStopBT").GetComponent<Button>().onClick.AddListener(() => { Mainload.PlayTimeRun[0] = 0; });
        transform.Find("TimeRunBT").GetComponent<Button>().onClick.AddListener(() => { Mainload.PlayTimeRun[0] = 1; });
    }

    void Update()
    {
        // A panel shown at the end of the last frame still counts, so the Escape press that
        // closes a panel does not also open the pause menu.
        if (!Mainload.isShowPanel && !isShowPanel_Last)
        {
            if (Input.GetKeyDown(Mainload.FastKey[0]))
            {
                Mainload.isGamePausePanelOpen = true;
            }
            else if (Input.GetKeyDown(Mainload.FastKey[1]))
            {
                Mainload.PlayTimeRun[0] = 1 - Mainload.PlayTimeRun[0];
            }
            for (int i = 0; i < PanelBT.Length; i++)
            {
                if (Input.GetKeyDown(Mainload.FastKey[8 + i]))
                {
                    OpenPanel(i);
                }
            }
        }
    }

    void LateUpdate()
    {
        isShowPanel_Last = Mainload.isShowPanel;
    }

    /// <summary>
    /// 打开面板
    /// </summary>
    private void OpenPanel(int index)
    {
        if (index == 0)
        {
            Mainload.isZupuPanelOpen = true;
        }
        else if (index == 1)
        {
            Mainload.isBuildPanelOpen = true;
        }
        else if (index == 2)
        {
            Mainload.isMapPanelOpen = true;
        }
        else if (index == 3)
        {
            Mainload.isKunAllCunPanelOpen = true;
        }
        else if (index == 4)
        {
            Mainload.isAllHorsePanelOpen = true;
        }
        else if (index == 5)
        {
            Mainload.isZhangMuPanelOpen = true;
        }
    }
}
