/*
 * Slides the horse list in from the right when enabled and rebuilds it from Mainload.Horse_Have.
 * Each rebuild writes the owned count and limit into TipA, removes old icons, resizes the content,
 * then places one icon per horse in a three-column grid. The close button only sets
 * Mainload.isAllHorsePanelOpen to false.
 */
using System;
using Steamworks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class AllHorsePanelA : MonoBehaviour {
    void Start() {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }

    void OnEnable() {
        // The panel starts offset and DOLocalMoveX eases it back to x = 0 over 0.3 seconds.
        transform.localPosition = new Vector3(500, -460, 0);
        OnEnableShow();
        transform.DOLocalMoveX(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    //每次界面打开时显示的文字
    void OnEnableShow() {
        //显示已有马匹数量与上限
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[194][Mainload.SetData[4]].Replace("@", Mainload.Horse_Have.Count.ToString()).Replace("$", (int.Parse(Mainload.FamilyData[6]) + Mainload.Horse_Have.Count).ToString());
        //摧毁所有元素
        for(int a = 0;a < transform.Find("AllHorse").Find("Viewport").Find("Content").childCount;a++) {
            // Destroy takes effect at frame end, so childCount stays fixed and every old child is
            // visited.
            Destroy(transform.Find("AllHorse").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }

        //根据现有对象数量修改content高度
        transform.Find("AllHorse").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 70 + ( 120 * Mathf.CeilToInt(Mainload.Horse_Have.Count / 3f)));
        //每行三个,逐个生成按钮
        for(int b = 0;b < Mainload.Horse_Have.Count;b++) {
            // The icon prefab path comes from each horse entry's first element; the index b
            // becomes the object name.
            GameObject go = Instantiate(((GameObject) Resources.Load("AllHorse/Icon/" + Mainload.Horse_Have[b][0])));
            go.name = b.ToString();
            go.transform.GetComponent<PerHorseBT>().ShowID = 4;
            go.transform.SetParent(transform.Find("AllHorse").Find("Viewport").Find("Content"));
            go.transform.localScale = new Vector3(1, 1, 1);
            // Column is b % 3 and row is b / 3 rounded down, so b = 4 gives x = 190, y = -190.
            go.transform.localPosition = new Vector3(70 + (120 * (b % 3)), -70 - (120 * Mathf.FloorToInt(b / 3f)), 0);
        }
    }
    /// <summary>
    /// Only the shared flag changes here; the panel is not deactivated by this method.
    /// </summary>
    void CloseBT() {
        Mainload.isAllHorsePanelOpen = false;
    }
}
