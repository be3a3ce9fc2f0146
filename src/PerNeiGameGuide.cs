/*
 * Shows a multi-page tip panel for the guide chosen by Mainload.GuideOrderNei_Now. Each time the
 * object is enabled, OnEnableData reloads that guide's pages and goes back to the first one, and
 * ShowText writes the current page before RiSize fits the panel to it. The next button steps
 * through the pages. Going past the last page, or pressing the key in FastKey[0], sets that
 * guide's Guide_Nei entry to 1 and sets GuideOrderNei_Now to -1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class PerNeiGameGuide : MonoBehaviour
{
	private int ShowIndex;
	private string[] TipText;


	// Use this for initialization
	void Start()
    {
		transform.Find("NextBT").GetComponent<Button>().onClick.AddListener(NextBT);

		initShow();
	}

	private void OnEnable()
    {
		OnEnableData();

		ShowText();
	}

    // Update is called once per frame
    void Update()
    {
		KeyAct();
	}

	private void initShow()
	{
		transform.Find("NextBT").Find("Text").GetComponent<Text>().text = AllText.Text_UIA[1226][Mainload.SetData[4]];

	}

	private void OnEnableData()
    {
		ShowIndex = 0;
		// Pages are separated by '|'. For example, "a|b|c" gives three pages, and ShowIndex runs
		// from 0 to 2.
		TipText = AllText.NeiGameGuideText[Mainload.GuideOrderNei_Now][Mainload.SetData[4]].Split('|');
	}

	private void ShowText()
    {
		if(Mainload.GuideOrderNei_Now == 0)
        {
			// Guide 0 replaces '@' and the digits 1 to 6 in its text with the current bindings
			// FastKey[2], [4] to [7], [15] and [16], in that order.
			transform.Find("Panel").Find("Tip").GetComponent<Text>().text = TipText[ShowIndex].Replace("@", Mainload.FastKey[2].ToString()).Replace("1", Mainload.FastKey[4].ToString()).Replace("2", Mainload.FastKey[5].ToString()).Replace("3", Mainload.FastKey[6].ToString()).Replace("4", Mainload.FastKey[7].ToString()).Replace("5", Mainload.FastKey[15].ToString()).Replace("6", Mainload.FastKey[16].ToString());
        }
        else if(Mainload.GuideOrderNei_Now == 1)
        {
			transform.Find("Panel").Find("Tip").GetComponent<Text>().text = TipText[ShowIndex];

			// In guide 1, page 0 turns on frame "0" and page 3 switches to frame "1". The other
			// pages keep whichever frame was set last.
			if (ShowIndex == 0)
            {
				transform.Find("KuangTip").Find("0").gameObject.SetActive(true);
				transform.Find("KuangTip").Find("1").gameObject.SetActive(false);
			}
			else if (ShowIndex == 3)
			{
				transform.Find("KuangTip").Find("1").gameObject.SetActive(true);
				transform.Find("KuangTip").Find("0").gameObject.SetActive(false);
			}
		}
        else if(Mainload.GuideOrderNei_Now == 2)
        {
			transform.Find("Panel").Find("Tip").GetComponent<Text>().text = TipText[ShowIndex];
		}
        else if (Mainload.GuideOrderNei_Now == 3)
        {
			transform.Find("Panel").Find("Tip").GetComponent<Text>().text = TipText[ShowIndex];
		}

		RiSize();
	}

	private void RiSize()
    {
		// Rebuilding first makes the Tip's sizeDelta reflect the new text. The panel is then sized
		// to the text width plus 30 by a fixed 60; for example, text 400 wide gives a panel of 430
		// by 60.
		LayoutRebuilder.ForceRebuildLayoutImmediate(transform.Find("Panel").Find("Tip").GetComponent<RectTransform>());
		transform.Find("Panel").GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("Panel").Find("Tip").GetComponent<RectTransform>().sizeDelta.x + 30, 60);
	}

	private void NextBT()
    {
		// ShowIndex goes up before the check. With 3 pages, a click on page 2 makes it 3, which
		// equals Length, so the guide ends instead of indexing past the array.
		ShowIndex++;

		if (ShowIndex < TipText.Length)
		{
			ShowText();
		}
		else
        {
			Mainload.Guide_Nei[Mainload.GuideOrderNei_Now] = 1;
			Mainload.GuideOrderNei_Now = -1;
		}
    }

	private void KeyAct()
	{
		//关闭按钮――――――――――――――――――――――――

		if (Input.GetKeyDown(Mainload.FastKey[0]))
		{
			// This runs from Update on any page and does the same as finishing the last page in
			// NextBT.
			Mainload.Guide_Nei[Mainload.GuideOrderNei_Now] = 1;
			Mainload.GuideOrderNei_Now = -1;
		}
	}
}
