/*
 * Checks an InputField every frame. When its text has changed and contains any entry of
 * AllBingBiCi.AlBadCi, it puts back the text the field held on enable. Matching uses
 * string.Contains, which is case-sensitive. When SetData[4] is non-zero, the entries "xi", "Xi"
 * and "XI" are skipped.
 */
using Steamworks;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PingBiKu : MonoBehaviour
{
	private string Text_Last;

	private string Text_Init;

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
		// Starting from "null" forces a scan on the first frame, unless the field text is itself
		// "null".
		this.Text_Last = "null";
		this.Text_Init = base.transform.GetComponent<InputField>().text;
	}

	private void ChaCi()
	{
		if (this.Text_Last != base.transform.GetComponent<InputField>().text)
		{
			this.Text_Last = base.transform.GetComponent<InputField>().text;
			for (int i = 0; i < AllBingBiCi.AlBadCi.Count; i++)
			{
				if (Mainload.SetData[4] == 0)
				{
					if (this.Text_Last.Contains(AllBingBiCi.AlBadCi[i]))
					{
						base.transform.GetComponent<InputField>().text = this.Text_Init;
						return;
					}
				}
				else if (AllBingBiCi.AlBadCi[i] != "xi" && AllBingBiCi.AlBadCi[i] != "Xi" && AllBingBiCi.AlBadCi[i] != "XI" && this.Text_Last.Contains(AllBingBiCi.AlBadCi[i]))
				{
					base.transform.GetComponent<InputField>().text = this.Text_Init;
					break;
				}
			}
		}
	}
}
