/*
 * Shows what was gained after seat 0 returned a result. OnEnable splits MemberData_Get, which
 * PanelKL sets before activating this panel, into three '|' fields: a shijia index, a member index
 * and a count. It rebuilds one PerLiHuiBig card and fills the tip text. Closing clears
 * Mainload.isShopPanelOpen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Tween = DG.Tweening.Tween;
using DOTween = DG.Tweening.DOTween;
using DG.Tweening;

public class ShopPanelLM : MonoBehaviour
{
    public string MemberData_Get;

    private GameObject PerLiHuiBigA;

    void Awake()
    {
        PerLiHuiBigA = (GameObject)Resources.Load("PerLiHuiBig");
    }
    // Use this for initialization
    void Start()
    {
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }

    void OnEnable()
    {
        this.transform.localScale = new Vector3(0f, 0f, 0f);

        OnEanbleShow();

        this.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void OnEanbleShow()
    {
        // For example, "2|5|3" gives shijiaIndex 2, memberIndex 5 and lihuiMall_i 3.
        int shijiaIndex = int.Parse(MemberData_Get.Split('|')[0]);
        int memberIndex = int.Parse(MemberData_Get.Split('|')[1]);
        int lihuiMall_i = int.Parse(MemberData_Get.Split('|')[2]);

        string shijiaName = FormulaData.GetShijiaName(shijiaIndex, false);
        // The gift name is field 0 of entry 2 of that member in Member_other.
        string giftName = Mainload.Member_other[shijiaIndex][memberIndex][2].Split('|')[0];

        //显示礼物
        foreach (Transform oldMember in this.transform.Find("MemberShow"))
        {
            // Destroy is deferred, so removing children does not disturb the enumeration, and the
            // new card added below survives.
            Destroy(oldMember.gameObject);
        }
        GameObject memberBTNew = Instantiate(PerLiHuiBigA);
        memberBTNew.name = memberIndex.ToString();
        memberBTNew.transform.GetComponent<PerLiHuiBig>().ShowID = 5;
        memberBTNew.transform.GetComponent<PerLiHuiBig>().ShijiaIndex = shijiaIndex;
        memberBTNew.transform.GetComponent<PerLiHuiBig>().isShowInfo = true;
        //显示
        memberBTNew.transform.SetParent(this.transform.Find("MemberShow"));
        memberBTNew.transform.localScale = new Vector3(1f, 1f, 1f);
        memberBTNew.transform.localPosition = new Vector3(0f, 0f, 0f);

        // In text 863, "@" becomes the shijia name, "$" the gift name and "~" lihuiMall_i.
        this.transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[863][Mainload.SetData[4]].Replace("@", shijiaName).Replace("$", giftName).Replace("~", lihuiMall_i.ToString());
    }
    void CloseBT()
    {
        Mainload.isShopPanelOpen = false;
        this.gameObject.SetActive(false);
    }
}
