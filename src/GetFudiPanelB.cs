/*
 * Lets the player name a newly acquired estate and confirm the purchase. On enable the panel pops
 * in from zero scale and fills the name field with a random name. The random button replaces that
 * name, and GetName copies typed text back into FudiName. Confirming charges a price based on the
 * entry at Mainload.FudiIndex_ToBuy and writes the name into that entry. It then queues a tip and
 * a "CityID|XianID|-1" record, and swaps back to the sibling PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GetFudiPanelB : MonoBehaviour
{
    public int CityID;
    public int XianID;
    string FudiName;
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SureBT();
        });
        transform.Find("RandBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            RandBT();
        });
        initShow();
    }

    private void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[632][Mainload.SetData[4]];
        transform.Find("NameInPut/Placeholder").GetComponent<Text>().text = AllText.Text_UIA[633][Mainload.SetData[4]];
        transform.Find("SureBT/Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    void OnEnableData()
    {
        FudiName = RandName.GetFudiName();
    }

    void OnEnableShow()
    {
        transform.Find("NameInPut").GetComponent<InputField>().text = FudiName;
    }

    public void GetName()
    {
        FudiName = transform.Find("NameInPut").GetComponent<InputField>().text;
    }

    void RandBT()
    {
        FudiName = RandName.GetFudiName();
        transform.Find("NameInPut").GetComponent<InputField>().text = FudiName;
    }

    /// <summary>
    /// Goes ahead unless the name equals the literal text "null". A failed check only queues a tip
    /// with code "1" and leaves the panel open.
    /// </summary>
    void SureBT()
    {
        if (FudiName != "null")
        {
            FormulaData.FamilyLvSW(50);
            // FudiPrice takes field 37 of the target entry and returns an array. Element 0 is the
            // coin cost. Element 1 is subtracted from CGNum[1], which is stored as a string, so it
            // is parsed and written back.
            FormulaData.ChangeCoins(-FormulaData.FudiPrice(int.Parse(Mainload.Fudi_now[Mainload.FudiIndex_ToBuy][37]))[0]);
            Mainload.CGNum[1] = (int.Parse(Mainload.CGNum[1]) - FormulaData.FudiPrice(int.Parse(Mainload.Fudi_now[Mainload.FudiIndex_ToBuy][37]))[1]).ToString();
            Mainload.Fudi_now[Mainload.FudiIndex_ToBuy][1] = FudiName;
            Mainload.Tip_Show.Add(new List<string> { "0", AllText.Text_TipShow[81][Mainload.SetData[4]].Replace("@", FudiName) });
            Mainload.isKuaiToSceneInit = true;
            Mainload.NewCreateShijia.Add(CityID.ToString() + "|" + XianID.ToString() + "|-1");
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            Mainload.isGetFudiPanelOpen = false;
            gameObject.SetActive(false);
        }
        else
        {
            Mainload.Tip_Show.Add(new List<string> { "1", AllText.Text_TipShow[82][Mainload.SetData[4]] });
        }
    }
}
