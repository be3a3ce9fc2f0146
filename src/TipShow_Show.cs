/*
 * Turns queued Mainload.Tip_Show entries into tip objects under this transform, one at a time.
 * Each entry is [type, text]. Types "0" and "1" use the TipText prefab and differ only in text
 * color; type "2" uses TipUpLv. A tip whose text matches the last one shown is dropped. That
 * memory is cleared every 61 fixed steps, so a repeat can appear again later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
// 类名：TipShow_Show
public class TipShow_Show : MonoBehaviour
{
	// 变量：提示显示等待
	private int TipShowCD;
	// 上次提示显示
	private string TipDataLast;
	// 变量：重复显示
	private int ChongFuCD;
    // 提示文字
    private GameObject TipTextA;
    // 提示文字升级
    private GameObject TipTextB;
    // 初始化
    void Start()
    {
        initData();
    }
	private void FixedUpdate()
	{
		// 显示提示
		UpdateTipShow();
	}
    /****************************************************************/
    /******************************函数******************************/
    /****************************************************************/
    // 初始化，数据
    private void initData()
	{
		// Both counters start at zero, so a tip already queued shows on the first step.
		TipShowCD = 0;
		ChongFuCD = 0;
        // 提示文字
        TipTextA = (GameObject)Resources.Load("AllTipShow/TipText");
        // 提示文字升级
        TipTextB = (GameObject)Resources.Load("AllTipShow/TipUpLv");
    }
	// 显示提示
	private void UpdateTipShow()
	{
		// After an entry is taken, ten fixed steps pass before the next one is read.
		if (TipShowCD > 0)
		{
			TipShowCD--;
		}
		else
		{
			if (Mainload.Tip_Show.Count > 0)
			{
				TipShowCD = 10;
				// The head entry is removed at the end whether it was shown or skipped. An entry
				// of any other type is removed without being shown.
				if (TipDataLast != Mainload.Tip_Show[0][1])
				{
					TipDataLast = Mainload.Tip_Show[0][1];
					if (Mainload.Tip_Show[0][0] == "0")
					{
						GameObject TipTextTemp = UnityEngine.Object.Instantiate(TipTextA);
						TipTextTemp.transform.SetParent(transform);
						TipTextTemp.transform.Find("Text").GetComponent<Text>().text = Mainload.Tip_Show[0][1];
						TipTextTemp.transform.Find("Text").GetComponent<Text>().color = new Color(0.37f, 0.26f, 0.22f);
						// Forces a layout pass so the Text's sizeDelta is current before its width
						// is read.
						LayoutRebuilder.ForceRebuildLayoutImmediate(TipTextTemp.transform.Find("Text").GetComponent<RectTransform>());
						float getLong = TipTextTemp.transform.Find("Text").GetComponent<RectTransform>().sizeDelta.x + 50f;
						// Panel width is the text width plus 50, with a floor of 500. Text 300
						// wide gives 500; text 620 wide gives 670.
						if (getLong < 500) { getLong = 500f; }
						TipTextTemp.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(getLong, TipTextTemp.transform.GetComponent<RectTransform>().sizeDelta.y);

					}
					else if (Mainload.Tip_Show[0][0] == "1")
					{
						GameObject TipTextTemp = UnityEngine.Object.Instantiate(TipTextA);
						TipTextTemp.transform.SetParent(transform);
						TipTextTemp.transform.Find("Text").GetComponent<Text>().text = Mainload.Tip_Show[0][1];
						TipTextTemp.transform.Find("Text").GetComponent<Text>().color = new Color(0.7f, 0.31f, 0.31f);
						LayoutRebuilder.ForceRebuildLayoutImmediate(TipTextTemp.transform.Find("Text").GetComponent<RectTransform>());
						float getLong = TipTextTemp.transform.Find("Text").GetComponent<RectTransform>().sizeDelta.x + 50f;
						if (getLong < 500) { getLong = 500f; }
						TipTextTemp.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(getLong, TipTextTemp.transform.GetComponent<RectTransform>().sizeDelta.y);

					}
					else if (Mainload.Tip_Show[0][0] == "2")
					{
						GameObject TipTextTemp = UnityEngine.Object.Instantiate(TipTextB);
						TipTextTemp.transform.SetParent(transform);
						TipTextTemp.transform.Find("Text").GetComponent<Text>().text = Mainload.Tip_Show[0][1];
						TipTextTemp.transform.Find("Text").GetComponent<Text>().color = new Color(0.37f, 0.26f, 0.22f);
						LayoutRebuilder.ForceRebuildLayoutImmediate(TipTextTemp.transform.Find("Text").GetComponent<RectTransform>());
						float getLong = TipTextTemp.transform.Find("Text").GetComponent<RectTransform>().sizeDelta.x + 50f;
						if (getLong < 500) { getLong = 500f; }
						TipTextTemp.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(getLong, TipTextTemp.transform.GetComponent<RectTransform>().sizeDelta.y);

					}
				}
				Mainload.Tip_Show.RemoveAt(0);
			}
		}
		// Counts from 0 to 60 and then resets, clearing TipDataLast every 61 steps whatever the
		// queue holds.
		if (ChongFuCD < 60)
		{
			ChongFuCD++;
		}
		else
		{
			ChongFuCD = 0;
			TipDataLast = "null";
		}
	}
}
