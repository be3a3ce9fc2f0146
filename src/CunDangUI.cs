using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The save slots, opened by StartGameUI's start button. A slot with a saved game continues it; an
/// empty one starts a new game: the first game with its opening guide until the guide has been
/// finished once, after that the story and the new clan.
/// </summary>
public class CunDangUI : MonoBehaviour
{
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        for (int i = 0; i < transform.Find("AllCunDang").childCount; i++)
        {
            string CunDangIndex = i.ToString();
            transform.Find("AllCunDang").GetChild(i).GetComponent<Button>().onClick.AddListener(() => SelectBT(CunDangIndex));
        }
    }

    private void OnEnable()
    {
        OnEnableShow();
    }

    void Update()
    {
        if (Input.GetKeyDown(Mainload.FastKey[0]))
        {
            CloseBT();
        }
    }

    /// <summary>
    /// A slot shows its clan's name, an empty one the start caption.
    /// </summary>
    void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("AllCunDang").childCount; i++)
        {
            string path = SaveData.GamePath(i.ToString());
            string show = AllText.Text_UIA[0][Mainload.SetData[4]];
            if (ES3.KeyExists("FamilyData", path))
            {
                show = ES3.Load<List<string>>("FamilyData", path)[1];
            }
            transform.Find("AllCunDang").GetChild(i).Find("Text").GetComponent<Text>().text = show;
        }
    }

    void SelectBT(string CunDangIndex)
    {
        // The slot is a setting: the next start keeps it.
        Mainload.CunDangIndex_now = CunDangIndex;
        SaveData.SaveSetData();
        if (ES3.KeyExists("FamilyData", SaveData.GamePath()) || !Mainload.IsPreGuideFinish)
        {
            transform.parent.Find("LoadPanel").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            SceneManager.LoadScene("Story");
        }
    }

    void CloseBT()
    {
        transform.parent.Find("StartGameUI").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
