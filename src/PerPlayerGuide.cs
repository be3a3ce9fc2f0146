/*
 * Types out one guide line letter by letter. On each enable it builds the text for Guide_order,
 * fills '@', '$' and '^' from the parent PlayerGuide, clears the label and adds a five-layer
 * character figure under MemShow. FixedUpdate appends one character every CDTextShow_Max+1 fixed
 * steps until all are shown, then sets isEndShow. Setting isEndShow to true from outside makes the
 * next step show the whole text at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class PerPlayerGuide : MonoBehaviour
{
	public bool isEndShow;

	private string TextTip;
	private int CDTextShow;
	private int CDTextShow_Max;
	private int TextShowIndex;



	private void OnEnable()
    {
		initSize();

		OnEnableData();

		OnEnableShow();
	}

	private void FixedUpdate()
    {
		TextShow();
	}

	private void initSize()
    {
        if (Mainload.SetData[4] == 0)
        {
			// A value of 2 adds a character on every third fixed step, and 0 adds one on every
			// step. At a 0.02 s fixed step, that is 0.06 s or 0.02 s per character.
			CDTextShow_Max = 2;
			transform.Find("Panel").Find("Tip").GetComponent<Text>().fontSize = 25;
		}
        else
        {
			CDTextShow_Max = 0;
			transform.Find("Panel").Find("Tip").GetComponent<Text>().fontSize = 20;
		}
	}

	private void OnEnableData()
    {
		TextTip = AllText.Text_Guide[Mainload.Guide_order][Mainload.SetData[4]].Replace("@", transform.parent.GetComponent<PlayerGuide>().ChengHu_My).Replace("$", transform.parent.GetComponent<PlayerGuide>().ChengHu_Other).Replace("^", transform.parent.GetComponent<PlayerGuide>().ShijiaLocal);

		CDTextShow = 0;
		TextShowIndex = 0;
		// Resetting these and clearing the label restarts typing from the first character on every
		// enable.
		isEndShow = false;
		transform.Find("Panel").Find("Tip").GetComponent<Text>().text = "";
	}

	private void OnEnableShow()
    {
        //小人谈论模式拉回到一旁了

        if (transform.Find("MemShow").localPosition.x < 0)
        {
			// The arguments map as follows: sex comes from field 4 part 4, back hair, body and
			// head from field 1 parts 0 to 2, sleeve from field 5, and front hair from field 1
			// part 3.
			LiHuiShow(Mainload.Member_now[0][4].Split('|')[4], Mainload.Member_now[0][1].Split('|')[0], Mainload.Member_now[0][1].Split('|')[1], Mainload.Member_now[0][1].Split('|')[2], Mainload.Member_now[0][5], Mainload.Member_now[0][1].Split('|')[3]);
		}
        //小人谈论模式在原本位置
        else
        {
			if (Mainload.Member_now[0][4].Split('|')[4] == "0")
            {
				LiHuiShow("1","1","1","1","1","1");
			}
			else
            {
				LiHuiShow("0", "7", "2", "0", "8", "14");
			}
		}
	}

	private void TextShow()
    {
		if (isEndShow == false)
        {
			if(CDTextShow < CDTextShow_Max)
            {
				CDTextShow++;
            }
            else
            {
				CDTextShow = 0;

				// TextShowIndex counts characters. A 10-character text takes 10 appending steps,
				// and the next step sets isEndShow.
				if (TextShowIndex < TextTip.Length)
				{
					transform.Find("Panel").Find("Tip").GetComponent<Text>().text = transform.Find("Panel").Find("Tip").GetComponent<Text>().text + TextTip[TextShowIndex];
					TextShowIndex++;
				}
				else
				{
					isEndShow = true;
				}
			}
		}
		else
        {
			// After the end, the label is rewritten only when it differs, so an early end shows
			// the full text in one step.
			if(transform.Find("Panel").Find("Tip").GetComponent<Text>().text != TextTip)
            {
				transform.Find("Panel").Find("Tip").GetComponent<Text>().text = TextTip;
			}
		}
	}

	private void LiHuiShow(string Sex,string A,string B,string C,string D,string E)
    {
		// '$' is replaced by Sex and '~' by the part id. For example, Sex "0" and A "7" give
		// "AllLooks/Member_B/0/2/houfa/7".
		string iconForderHouFa = @"AllLooks/Member_B/$/2/houfa/~";//后发
		string iconForderShen = @"AllLooks/Member_B/$/2/shen/~";//身体
		string iconForderTou = @"AllLooks/Member_B/$/2/tou/~";//头
		string iconForderPX = @"AllLooks/Member_B/$/2/PX/~";//前袖
		string iconForderQianFa = @"AllLooks/Member_B/$/2/qianfa/~";//前发

		// Layers are added under MemShow in this order: back hair, body, head, sleeve, front hair.
		GameObject MemB_HouFa = Instantiate((GameObject)Resources.Load(iconForderHouFa.Replace("$", Sex).Replace("~", A)));
		MemB_HouFa.transform.SetParent(transform.Find("MemShow"));
		MemB_HouFa.transform.localScale = new Vector3(1, 1, 1);
		MemB_HouFa.transform.localPosition = new Vector3(0, 0, 0);

		GameObject MemB_Shen = Instantiate((GameObject)Resources.Load(iconForderShen.Replace("$", Sex).Replace("~", B)));
		MemB_Shen.transform.SetParent(transform.Find("MemShow"));
		MemB_Shen.transform.localScale = new Vector3(1, 1, 1);
		MemB_Shen.transform.localPosition = new Vector3(0, 0, 0);

		GameObject MemB_Tou = Instantiate((GameObject)Resources.Load(iconForderTou.Replace("$", Sex).Replace("~", C)));
		MemB_Tou.transform.SetParent(transform.Find("MemShow"));
		MemB_Tou.transform.localScale = new Vector3(1, 1, 1);
		MemB_Tou.transform.localPosition = new Vector3(0, 0, 0);

		GameObject MemB_PX = Instantiate((GameObject)Resources.Load(iconForderPX.Replace("$", Sex).Replace("~", D)));
		MemB_PX.transform.SetParent(transform.Find("MemShow"));
		MemB_PX.transform.localScale = new Vector3(1, 1, 1);
		MemB_PX.transform.localPosition = new Vector3(0, 0, 0);

		GameObject MemB_QianFa = Instantiate((GameObject)Resources.Load(iconForderQianFa.Replace("$", Sex).Replace("~", E)));
		MemB_QianFa.transform.SetParent(transform.Find("MemShow"));
		MemB_QianFa.transform.localScale = new Vector3(1, 1, 1);
		MemB_QianFa.transform.localPosition = new Vector3(0, 0, 0);

		// MemShow is scaled to 1.5 after all five layers are attached.
		transform.Find("MemShow").localScale = new Vector3(1.5f, 1.5f, 1);
    }
}
