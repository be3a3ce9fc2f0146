/*
 * Labels a start-location button from two numbers read out of object names each time it is
 * enabled; on click it stores them in Mainload.FamilyData[0] as "CityID|XianID" and swaps in
 * InitGameUI, a sibling of its fifth ancestor.
 */
using UnityEngine;
using System;
using DG.Tweening;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PerXianStartSelect : MonoBehaviour
{
    int CityID;     //城市序号
    int XianID; //具体县

    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClickBT);
    }

    private void OnEnable()
    {
        OnEnableData();

        OnEnableShow();
    }

    void OnEnableData()
    {
        CityID = int.Parse(transform.parent.parent.parent.gameObject.name);
        XianID = int.Parse(name);
    }

    void OnEnableShow()
    {
        // Text after '~' is split on '|' and indexed by XianID.
        transform.Find("Name").GetComponent<Text>().text = AllText.Text_City[CityID][Mainload.SetData[4]].Split('~')[1].Split('|')[XianID];
    }

    void ClickBT()
    {
        Mainload.FamilyData[0] = CityID.ToString() + "|" + XianID.ToString();

        transform.parent.parent.parent.parent.parent.parent.Find("InitGameUI").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);
    }
} 
