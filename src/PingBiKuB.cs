/*
 * Runs the same per-frame check on two child InputFields, XingShi and MingZi, scanning their
 * joined text. When any AllBingBiCi.AlBadCi entry is found, both fields are restored to the values
 * captured on enable. When SetData[4] is non-zero, the entries "xi", "Xi" and "XI" are skipped.
 */
using Steamworks;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PingBiKuB : MonoBehaviour
{
	private string Text_Last;

	private string Xing_Init;

	private string Ming_Init;

	private void OnEnable()
	{
		this.OnEnableData();
	}

	private void Update()
	{
		this.ChaCi();
	}

	private void OnEnableData()
	{
		// Starting from "null" forces the first scan, unless the joined text is exactly "null".
		this.Text_Last = "null";
		this.Xing_Init = base.transform.Find("XingShi").GetComponent<InputField>().text;
		this.Ming_Init = base.transform.Find("MingZi").GetComponent<InputField>().text;
	}

	private void ChaCi()
	{
		// The check runs on the concatenation, so an entry can match across the join. "ab" and
		// "cd" give "abcd", which contains "bc".
		if (this.Text_Last != base.transform.Find("XingShi").GetComponent<InputField>().text + base.transform.Find("MingZi").GetComponent<InputField>().text)
		{
			this.Text_Last = base.transform.Find("XingShi").GetComponent<InputField>().text + base.transform.Find("MingZi").GetComponent<InputField>().text;
			for (int i = 0; i < AllBingBiCi.AlBadCi.Count; i++)
			{
				if (Mainload.SetData[4] == 0)
				{
					if (this.Text_Last.Contains(AllBingBiCi.AlBadCi[i]))
					{
						// Both fields are reset together, even when only one of them holds the
						// match.
						base.transform.Find("XingShi").GetComponent<InputField>().text = this.Xing_Init;
						base.transform.Find("MingZi").GetComponent<InputField>().text = this.Ming_Init;
						return;
					}
				}
				else if (AllBingBiCi.AlBadCi[i] != "xi" && AllBingBiCi.AlBadCi[i] != "Xi" && AllBingBiCi.AlBadCi[i] != "XI" && this.Text_Last.Contains(AllBingBiCi.AlBadCi[i]))
				{
					base.transform.Find("XingShi").GetComponent<InputField>().text = this.Xing_Init;
					base.transform.Find("MingZi").GetComponent<InputField>().text = this.Ming_Init;
					break;
				}
			}
		}
	}
}
