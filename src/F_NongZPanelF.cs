/*
 * Pops up for one chosen member, shows a fixed message, then after two seconds asks
 * FormuAct.DiaoCha_ZT for an outcome. It either shows one of three messages with a confirm button
 * or switches to PanelG. MemberClassID and MemberIndex must be set before activation, as
 * F_NongZPanelE.SelectBT does, because OnEnable reads them immediately. ShowIndex counts ShowText
 * calls so the one method serves both steps, and the confirm button returns to PanelA.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class F_NongZPanelF : MonoBehaviour
{
    public int MemberClassID;
    public int MemberIndex;
    private int ShowIndex;
    private string MemberName;

    // Start is called before the first frame update
    private void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(SureBT);
        initSize();
        InitShow();
    }

    private void OnEnable()
    {
        // Starting at zero scale lets the DOTween call below grow the panel to full size over 0.3
        // s with an OutBack overshoot.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableData();
        OnEnableShow();

        transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void initSize()
    {
        // A SetData[4] of 0 gets the larger 18-point message font, any other value 16.
        if (Mainload.SetData[4] == 0)
        {
            transform.Find("TipA").Find("Text").GetComponent<Text>().fontSize = 18;
        }
        else
        {
            transform.Find("TipA").Find("Text").GetComponent<Text>().fontSize = 16;
        }
    }

    private void InitShow()
    {
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[34][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        ShowIndex = 0;
    }

    private void OnEnableShow()
    {
        // MemberClassID picks the list: 0 reads column 4 of Member_now, 1 and 2 read column 2 of
        // Member_qu and MenKe_Now; '|' field 4 equal to "0" shows icon child "0", otherwise child
        // "1", and field 0 becomes MemberName.
        if (MemberClassID == 0)
        {
            if (Mainload.Member_now[MemberIndex][4].Split('|')[4] == "0")
            {
                transform.Find("ShowIcon").Find("0").gameObject.SetActive(true);
                transform.Find("ShowIcon").Find("1").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("ShowIcon").Find("0").gameObject.SetActive(false);
                transform.Find("ShowIcon").Find("1").gameObject.SetActive(true);
            }

            MemberName = Mainload.Member_now[MemberIndex][4].Split('|')[0];
        }
        else if (MemberClassID == 1)
        {
            if (Mainload.Member_qu[MemberIndex][2].Split('|')[4] == "0")
            {
                transform.Find("ShowIcon").Find("0").gameObject.SetActive(true);
                transform.Find("ShowIcon").Find("1").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("ShowIcon").Find("0").gameObject.SetActive(false);
                transform.Find("ShowIcon").Find("1").gameObject.SetActive(true);
            }

            MemberName = Mainload.Member_qu[MemberIndex][2].Split('|')[0];
        }
        else if (MemberClassID == 2)
        {
            if (Mainload.MenKe_Now[MemberIndex][2].Split('|')[4] == "0")
            {
                transform.Find("ShowIcon").Find("0").gameObject.SetActive(true);
                transform.Find("ShowIcon").Find("1").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("ShowIcon").Find("0").gameObject.SetActive(false);
                transform.Find("ShowIcon").Find("1").gameObject.SetActive(true);
            }

            MemberName = Mainload.MenKe_Now[MemberIndex][2].Split('|')[0];
        }

        // SureBT stays hidden until an outcome is shown; ShowText runs now for the first message
        // and again after 2 s for the outcome. Invoke finds methods by name, so renaming ShowText
        // or ShowSureBT breaks these calls without a compile error.
        transform.Find("SureBT").gameObject.SetActive(false);
        ShowText();
        Invoke("ShowText", 2f);
    }

    private void ShowText()
    {
        if (ShowIndex == 0)
        {
            transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[667][Mainload.SetData[4]];
        }
        else
        {
            // Outcome 1 swaps to PanelG; 0, 2 and 3 show a message, with MemberName replacing "@"
            // in 2 and 3, and reveal SureBT after 1 s. Any other value changes nothing and leaves
            // SureBT hidden.
            int diaocha_jie = FormuAct.DiaoCha_ZT(MemberClassID, MemberIndex, Mainload.FengdiIndex_click,
                Mainload.DiXingIndex_click);
            if (diaocha_jie == 0)
            {
                transform.Find("TipA").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[668][Mainload.SetData[4]];
                Invoke("ShowSureBT", 1f);
            }
            else if (diaocha_jie == 1)
            {
                transform.parent.Find("PanelG").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
            else if (diaocha_jie == 2)
            {
                transform.Find("TipA").Find("Text").GetComponent<Text>().text =
                    AllText.Text_UIA[669][Mainload.SetData[4]].Replace("@", MemberName);
                Invoke("ShowSureBT", 1f);
            }
            else if (diaocha_jie == 3)
            {
                transform.Find("TipA").Find("Text").GetComponent<Text>().text =
                    AllText.Text_UIA[670][Mainload.SetData[4]].Replace("@", MemberName);
                Invoke("ShowSureBT", 1f);
            }
        }

        // ShowIndex is reset to 0 in OnEnableData, so each activation shows the fixed message
        // first.
        ShowIndex++;
    }

    private void ShowSureBT()
    {
        transform.Find("SureBT").gameObject.SetActive(true);
    }

    private void SureBT()
    {
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
