/*
 * Lets the player choose a member and four target values, prices them, and passes them to PanelG
 * after payment. Each enable clears the member and rolls the Wen, Wu, Shang and Yi needs, then
 * pushes them into the four sliders. DataSet reads a slider back, updates its label and recomputes
 * CoinsNeed through FormulaData.CoinsNeed_ShuoMei. SelectBT records a member index, and SureBT
 * charges CoinsNeed before handing the index and the four values to PanelG.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MinJuEven_1 : MonoBehaviour
{
    /// <summary>
    /// Chosen member index; -1 means none and makes SureBT refuse.
    /// </summary>
    public int Member_nowIndex;
    private GameObject PerMemberA;
    /// <summary>
    /// The four needs, rolled on enable and replaced by slider values in DataSet; float because
    /// Slider.value is.
    /// </summary>
    private float Wen_Need;
    private float Wu_Need;
    private float Shang_Need;
    private float Yi_Need;
    /// <summary>
    /// Price of the current needs; 0 after each enable until DataSet runs.
    /// </summary>
    private int CoinsNeed;

    //------------UnityFunction------------//
    private void Awake()
    {
        // Prefab cloned into IconShow once a member is chosen.
        PerMemberA = (GameObject)Resources.Load("PerMemberBT");
    }

    void Start()
    {
        //UIEven
        transform.Find("ChangeBT").GetComponent<Button>().onClick.AddListener(ChangeBT);
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        //UIInit
        initShow();
        initSize();
    }

    private void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    //------------InitShow------------//
    private void initShow()
    {
        transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[972][Mainload.SetData[4]];
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[1235][Mainload.SetData[4]];
        transform.Find("TipC").GetComponent<Text>().text = AllText.Text_UIA[1236][Mainload.SetData[4]];
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1237][Mainload.SetData[4]];
    }
    //------------InitSize------------//
    private void initSize()
    {
        // Language 0 gets one placement of the button text and coin icon with 18-point names; any
        // other SetData[4] value uses wider offsets and 16-point names.
        if (Mainload.SetData[4]==0)
        {
            transform.Find("SureBT").Find("Text").localPosition = new Vector3(65f, 0f, 0f);
            transform.Find("SureBT").Find("Coins").localPosition = new Vector3(-58f, 0f, 0f);
            transform.Find("DataA").Find("Name").GetComponent<Text>().fontSize = 18;
            transform.Find("DataB").Find("Name").GetComponent<Text>().fontSize = 18;
            transform.Find("DataC").Find("Name").GetComponent<Text>().fontSize = 18;
            transform.Find("DataD").Find("Name").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("SureBT").Find("Text").localPosition = new Vector3(85f, 0f, 0f);
            transform.Find("SureBT").Find("Coins").localPosition = new Vector3(-75f, 0f, 0f);
            transform.Find("DataA").Find("Name").GetComponent<Text>().fontSize = 16;
            transform.Find("DataB").Find("Name").GetComponent<Text>().fontSize = 16;
            transform.Find("DataC").Find("Name").GetComponent<Text>().fontSize = 16;
            transform.Find("DataD").Find("Name").GetComponent<Text>().fontSize = 16;
        }
    }
    //------------OnEnableData------------//
    private void OnEnableData()
    {
        // Each opening starts with no member, a price of 0 and a fresh roll of all four needs from
        // GetRanom(100).
        Member_nowIndex = -1;
        CoinsNeed = 0;
        Wen_Need = TrueRandom.GetRanom(100);
        Wu_Need = TrueRandom.GetRanom(100);
        Shang_Need = TrueRandom.GetRanom(100);
        Yi_Need = TrueRandom.GetRanom(100);
    }
    //------------OnEnableShow------------//
    private void OnEnableShow()
    {
        MemberShow();
        SliderShow();
    }
    //------------MemberShow------------//
    private void MemberShow()
    {
        // With a member, the button shows row 210 and one PerMemberBT clone named after the index
        // replaces IconShow's content; without one, row 37 is shown and IconShow is only cleared.
        if (Member_nowIndex != -1)
        {
            //ChangeBTText
            transform.Find("ChangeBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[210][Mainload.SetData[4]];
            //Famer
            for (int i = 0; i < transform.Find("IconShow").childCount; i++)
            {
                // Destroy is deferred to the end of the frame, so childCount stays fixed during
                // the loop.
                Destroy(transform.Find("IconShow").GetChild(i).gameObject);
            }
            GameObject GetCreatObj = Instantiate(PerMemberA);
            GetCreatObj.name = (Member_nowIndex).ToString();
            var GetCreatObj1 = GetCreatObj.transform.GetComponent<PerMemberBT>();
            GetCreatObj1.ShowId = 15;
            GetCreatObj.transform.SetParent(transform.Find("IconShow"));
            GetCreatObj.transform.localScale = new Vector3(1f, 1f, 1f);
            GetCreatObj.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        else
        {
            //ChangeBTText
            transform.Find("ChangeBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[37][Mainload.SetData[4]];
            //Famer
            for (int i = 0; i < transform.Find("IconShow").childCount; i++)
            {
                Destroy(transform.Find("IconShow").GetChild(i).gameObject);
            }
        }
    }
    //------------SliderShow------------//
    private void SliderShow()
    {
        // Assigning Slider.value clamps it to the slider's min and max and, if the value changes,
        // raises that slider's onValueChanged.
        transform.Find("DataA").Find("Slider").GetComponent<Slider>().value = Wen_Need;
        transform.Find("DataB").Find("Slider").GetComponent<Slider>().value = Wu_Need;
        transform.Find("DataC").Find("Slider").GetComponent<Slider>().value = Shang_Need;
        transform.Find("DataD").Find("Slider").GetComponent<Slider>().value = Yi_Need;
    }
    //------------OutUI------------//
    public void SelectBT(int MemberIndex)
    {
        // Stores the index and redraws only the member part; sliders and price are left as they
        // are.
        Member_nowIndex = MemberIndex;
        MemberShow();
    }
    public void DataSet(int id)
    {
        // id 0 to 3 maps to DataA to DataD; the value is shown with "f0", e.g. 42.6 as "43". Any
        // other id skips the slider read but still reprices.
        if (id==0)
        {
            Wen_Need = transform.Find("DataA").Find("Slider").GetComponent<Slider>().value;
            transform.Find("DataA").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[1238][Mainload.SetData[4]].Replace("@", Wen_Need.ToString("f0"));
        }
        else if (id == 1)
        {
            Wu_Need = transform.Find("DataB").Find("Slider").GetComponent<Slider>().value;
            transform.Find("DataB").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[1239][Mainload.SetData[4]].Replace("@", Wu_Need.ToString("f0"));
        }
        else if (id == 2)
        {
            Shang_Need = transform.Find("DataC").Find("Slider").GetComponent<Slider>().value;
            transform.Find("DataC").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[1240][Mainload.SetData[4]].Replace("@", Shang_Need.ToString("f0"));
        }
        else if (id == 3)
        {
            Yi_Need = transform.Find("DataD").Find("Slider").GetComponent<Slider>().value;
            transform.Find("DataD").Find("Name").GetComponent<Text>().text = AllText.Text_UIA[1241][Mainload.SetData[4]].Replace("@", Yi_Need.ToString("f0"));
        }
        // The price always uses all four current needs, not only the one just changed.
        CoinsNeed = FormulaData.CoinsNeed_ShuoMei(Wen_Need, Wu_Need, Shang_Need, Yi_Need);
        transform.Find("SureBT").Find("Coins").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(CoinsNeed);
    }
    //------------UIEven------------//
    //ChangeBT
    private void ChangeBT()
    {
        // PanelF receives the current index before it is activated.
        transform.parent.parent.parent.Find("PanelF").GetComponent<MinJuEventPanelF>().MemberIndexSelected = Member_nowIndex;
        transform.parent.parent.parent.Find("PanelF").gameObject.SetActive(true);
    }
    //SureBT
    private void SureBT()
    {
        // Payment needs both enough coins and a chosen member; coins are checked first, so when
        // both fail only the coin tip (row 8) is queued.
        if (FormulaData.GetCoinsNum()>= CoinsNeed && Member_nowIndex >= 0)
        {
            // Coins are deducted before PanelG is filled and opened; the grandparent holding this
            // panel is then hidden.
            FormulaData.ChangeCoins(-CoinsNeed);
            transform.parent.parent.parent.Find("PanelG").GetComponent<MinJuEventPanelG>().Memberindex_Qiu = Member_nowIndex;
            transform.parent.parent.parent.Find("PanelG").GetComponent<MinJuEventPanelG>().Wen_need = Wen_Need;
            transform.parent.parent.parent.Find("PanelG").GetComponent<MinJuEventPanelG>().Wu_need = Wu_Need;
            transform.parent.parent.parent.Find("PanelG").GetComponent<MinJuEventPanelG>().Shang_need = Shang_Need;
            transform.parent.parent.parent.Find("PanelG").GetComponent<MinJuEventPanelG>().Yi_need = Yi_Need;
            transform.parent.parent.parent.Find("PanelG").gameObject.SetActive(true);
            transform.parent.parent.gameObject.SetActive(false);
        }
        else if (FormulaData.GetCoinsNum() < CoinsNeed)
        {
            Mainload.Tip_Show.Add(new List<string>
            {
                "1",
                AllText.Text_TipShow[8][Mainload.SetData[4]]
            });
        }
        else if (Member_nowIndex < 0)
        {
            Mainload.Tip_Show.Add(new List<string>
            {
                "1",
                AllText.Text_TipShow[241][Mainload.SetData[4]]
            });
        }
    }
}
