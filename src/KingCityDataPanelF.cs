/*
 * Lists, as buttons, the occupants of entries 7–10 of Mainload.Guan_JingCheng[0] whose clan part
 * is "-1". It forwards the chosen one to PanelG together with the target stored in
 * ShiJiaIndex_BeTanhe and MemberID_BeTanhe. Callers set those fields before activating, and the
 * list is rebuilt on every enable.
 */
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

public class KingCityDataPanelF : MonoBehaviour
{
    public int ShiJiaIndex_BeTanhe;//对象氏族索引、自己的话，传入-1
    public string MemberID_BeTanhe;//传入的IDID

    GameObject PerMemberBTA;
    void Awake()
    {
        // Loaded in Awake because OnEnableShow, which needs the prefab, runs before Start on first
        // activation.
        PerMemberBTA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);

        initShow();
    }
    void OnEnable()
    {
        OnEnableShow();
    }
    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[1301][Mainload.SetData[4]];

    }


    void OnEnableShow()
    {

        // Destroy is deferred, so childCount stays fixed and every old button is visited.
        for (int i = 0; i < transform.Find("AllMember").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllMember").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        int AddNum = 0;

        // Entries 7 to 10 inclusive give at most four buttons, so one row. Each entry is
        // "clan|id".
        for (int i = 7; i <= 10; i++)
        {
            if (Mainload.Guan_JingCheng[0][i].Split('|')[0] == "-1")
            {
                GameObject PerMemberBT = Instantiate(PerMemberBTA);
                // The name stores the member index that Get_Memberindex returns for the id in clan
                // -1.
                PerMemberBT.name = FormulaData.Get_Memberindex(-1, 0, Mainload.Guan_JingCheng[0][i].Split('|')[1]) + "";
                PerMemberBT.transform.GetComponent<PerMemberBT>().ShowId = 48;

                PerMemberBT.transform.SetParent(transform.Find("AllMember").Find("Viewport").Find("Content"));
                PerMemberBT.transform.localPosition = new Vector3(52 + 92 * (AddNum % 4), -60 - 115 * Mathf.FloorToInt(AddNum / 4f), 0);
                PerMemberBT.transform.localScale = new Vector3(1, 1, 1);
                AddNum++;
            }
        }
        // Zero buttons give a height of 60; one to four give 175.
        transform.Find("AllMember").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 60 + 115 * Mathf.CeilToInt(AddNum / 4f));

    }
    /// <summary>
    /// Copies the target and the picked member index to PanelG before activating it.
    /// </summary>
    public void SelectBT(int MemberIndex)
    {
        transform.parent.Find("PanelG").GetComponent<KingCityDataPanelG>().ShiJiaIndex_BeTanhe = ShiJiaIndex_BeTanhe;
        transform.parent.Find("PanelG").GetComponent<KingCityDataPanelG>().MemberID_BeTanhe = MemberID_BeTanhe;
        transform.parent.Find("PanelG").GetComponent<KingCityDataPanelG>().MemberIndex_TanHe = MemberIndex;
        transform.parent.Find("PanelG").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void CloseBT()
    {
        gameObject.SetActive(false);
    }
}
