/*
 * Loading panel that sets its tip text in Start and, when ShowID is 0, loads "MainScene" one
 * second after each enable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadPanel : MonoBehaviour
{
    public int ShowID;

    void Start()
    {
        initShow();
    }

    private void initShow()
    {
        transform.Find("LoadTip").GetComponent<Text>().text = AllText.Text_UIA[50][Mainload.SetData[4]];
    }

    private void OnEnable()
    {
        OnEnableShow();
    }

    private void OnEnableShow()
    {
        if (ShowID == 0)
        {
            // Invoke finds the method by its name string, so SwitchScene must keep that name.
            Invoke("SwitchScene", 1);
        }
    }

    public void SwitchScene()
    {
        SceneManager.LoadScene("MainScene");
    }

}
