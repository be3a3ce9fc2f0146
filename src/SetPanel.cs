/*
 * Settings panel that copies the global Mainload.SetData values and Mainload.FastKey bindings into
 * its sliders, dropdowns, toggle and key labels each time it is enabled, and writes them back
 * through its public handlers as the player changes them. Index 4 of SetData selects the language
 * of every label, index 2 picks a row of Mainload.AllFenBData, index 3 is the fullscreen flag for
 * Screen.SetResolution, and index 5 is the load speed option. Update polls for a language change
 * to relabel the panel and, while a key slot is selected, captures the next key press as that
 * slot's binding. Closing saves the settings and returns to the panel chosen by ShowID.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;


public class SetPanel : MonoBehaviour
{
    public int ShowID = 0;//0：开始界面  1：游戏外界  
    /// <summary>
    /// Index into Mainload.FastKey of the slot waiting for a new key. The value -1 means no
    /// capture, and then Update only listens for the close shortcut.
    /// </summary>
    private int KeyIndexSelect = -1;
    /// <summary>
    /// Language index the labels were last built for. Update compares it with SetData[4] every
    /// frame to relabel after a language change.
    /// </summary>
    private int LanguageID_Last;
    /// <summary>
    /// Set by SetLanguage so that SetLoadSpeed skips the one load speed change caused by rebuilding
    /// the options, keeping SetData[5] intact.
    /// </summary>
    private bool isChangeLanguage;


    /// <summary>
    /// Awake runs before the first OnEnable, so the load speed options already exist when
    /// OnEnableShow assigns the stored selection.
    /// </summary>
    private void Awake()
    {
        CreatLoadSpeed();
    }
    
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
        transform.Find("Back").GetComponent<Button>().onClick.AddListener(CloseBT);

        // Labels are built once here, and afterwards only when Update sees that the language index
        // has changed.
        InitSize();
        InitShow();
    }

    void OnEnable()
    {
        // The panel starts 500 units above its rest position and slides to y = 0 over 0.3 seconds;
        // OutBack makes it overshoot slightly before settling.
        transform.localPosition = new Vector3(0f, 500f, 0f);

        // Capture is cleared before the controls are refreshed, so reopening the panel never
        // resumes an unfinished rebinding.
        OnEnableData();
        OnEnableShow();

        transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.OutBack, 1f);
    }

    void Update()
    {
        if(KeyIndexSelect >= 0)
        {
            // In capture mode, Input.anyKeyDown filters frames cheaply, then every KeyCode value
            // is scanned to find which key went down; the first key found ends the scan either
            // way.
            if (Input.anyKeyDown)
            {       
                foreach(KeyCode keycode in Enum.GetValues(typeof(KeyCode)))
                {
                    if(Input.GetKeyDown(keycode))
                    {
                        // A key already bound to any slot, or one of three excluded codes, is
                        // refused with a tip; otherwise it replaces the slot's binding and its
                        // label. Pressing the slot's current key again counts as already bound.
                        // KeyIndexSelect is not reset here, so later presses keep rebinding the
                        // same slot until SelectKey or re-enabling changes it.
                        if(!Mainload.FastKey.Contains(keycode) && (int)keycode != 323 && (int)keycode != 306 && (int)keycode != 305)
                        {
                            Mainload.FastKey[KeyIndexSelect] = keycode;
                            transform.Find("Key_" + KeyIndexSelect.ToString()).Find("KeyShow").Find("Text").GetComponent<Text>().text = keycode.ToString();
                            break;
                        }
                        else
                        {
                            Mainload.Tip_Show.Add(new List<string>{"1",AllText.Text_TipShow[232][Mainload.SetData[4]]});
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            // Without a pending capture, the key in slot 0 acts as the close shortcut.
            if(Input.GetKeyDown(Mainload.FastKey[0]))
            {
                CloseBT();
            }
        }


        // When SetData[4] no longer matches the language the labels were built for, font sizes and
        // texts are rebuilt on the next frame.
        if(LanguageID_Last != Mainload.SetData[4])//刷新大小和语言
        {
            InitSize();
            InitShow();
        }
    }

    /// <summary>
    /// Sets every row caption to font size 24 when the language index is 0, and to 22 for any other
    /// language. The row list must stay in step with InitShow and with the Key_0 to Key_16
    /// children.
    /// </summary>
    private void InitSize()
    {
        if(Mainload.SetData[4] == 0)
        {
            transform.Find("Audio").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Music").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("FenB").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Language").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("LoadSpeed").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("QuanP").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_0").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_1").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_2").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_3").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_4").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_5").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_6").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_7").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_8").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_9").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_10").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_11").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_12").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_13").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_14").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_15").Find("Tip").GetComponent<Text>().fontSize = 24;
            transform.Find("Key_16").Find("Tip").GetComponent<Text>().fontSize = 24;
        }
        else
        {
            transform.Find("Audio").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Music").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("FenB").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Language").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("LoadSpeed").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("QuanP").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_0").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_1").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_2").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_3").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_4").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_5").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_6").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_7").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_8").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_9").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_10").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_11").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_12").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_13").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_14").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_15").Find("Tip").GetComponent<Text>().fontSize = 22;
            transform.Find("Key_16").Find("Tip").GetComponent<Text>().fontSize = 22;
        }
    }

    /// <summary>
    /// Records the language it builds for, then fills the title, tips and each row caption from
    /// AllText.Text_UIA in that language. Most captions use consecutive entries 7 to 26, while the
    /// load speed row, Key_15 and Key_16 use entries outside that run.
    /// </summary>
    private void InitShow()
    {
        LanguageID_Last = Mainload.SetData[4];
        transform.Find("Title").GetComponent<Text>().text = AllText.Text_UIA[4][Mainload.SetData[4]];//4
        transform.Find("TipA").GetComponent<Text>().text = AllText.Text_UIA[5][Mainload.SetData[4]];//5
        transform.Find("TipB").GetComponent<Text>().text = AllText.Text_UIA[6][Mainload.SetData[4]];//6
        transform.Find("Audio").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[7][Mainload.SetData[4]];
        transform.Find("Music").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[8][Mainload.SetData[4]];
        transform.Find("FenB").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[9][Mainload.SetData[4]];
        transform.Find("Language").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[10][Mainload.SetData[4]];
        transform.Find("LoadSpeed").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1347][Mainload.SetData[4]];
        transform.Find("QuanP").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[11][Mainload.SetData[4]];
        transform.Find("Key_0").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[12][Mainload.SetData[4]];
        transform.Find("Key_1").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[13][Mainload.SetData[4]];
        transform.Find("Key_2").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[14][Mainload.SetData[4]];
        transform.Find("Key_3").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[15][Mainload.SetData[4]];
        transform.Find("Key_4").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[16][Mainload.SetData[4]];
        transform.Find("Key_5").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[17][Mainload.SetData[4]];
        transform.Find("Key_6").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[18][Mainload.SetData[4]];
        transform.Find("Key_7").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[19][Mainload.SetData[4]];
        transform.Find("Key_8").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[20][Mainload.SetData[4]];
        transform.Find("Key_9").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[21][Mainload.SetData[4]];
        transform.Find("Key_10").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[22][Mainload.SetData[4]];
        transform.Find("Key_11").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[23][Mainload.SetData[4]];
        transform.Find("Key_12").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[24][Mainload.SetData[4]];
        transform.Find("Key_13").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[25][Mainload.SetData[4]];
        transform.Find("Key_14").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[26][Mainload.SetData[4]];
        transform.Find("Key_15").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1221][Mainload.SetData[4]];
        transform.Find("Key_16").Find("Tip").GetComponent<Text>().text = AllText.Text_UIA[1232][Mainload.SetData[4]];
    }

    private void OnEnableData()
    {
        KeyIndexSelect = -1;
    }

    /// <summary>
    /// Copies the stored settings into the controls. The sliders take SetData[0] and [1], and the
    /// dropdowns take the resolution, language and load speed indexes. The toggle is on for any
    /// nonzero SetData[3], and each Key_n label shows FastKey[n], so FastKey must hold at least 17
    /// entries.
    /// </summary>
    private void OnEnableShow()
    {
        transform.Find("Audio").Find("Slider").GetComponent<Slider>().value = Mainload.SetData[0];
        transform.Find("Music").Find("Slider").GetComponent<Slider>().value = Mainload.SetData[1];
        transform.Find("FenB").Find("AllClass").GetComponent<Dropdown>().value = Mainload.SetData[2];
        transform.Find("Language").Find("AllClass").GetComponent<Dropdown>().value = Mainload.SetData[4];
        transform.Find("LoadSpeed").Find("AllClass").GetComponent<Dropdown>().value = Mainload.SetData[5];
        if(Mainload.SetData[3] == 0)
        {
            transform.Find("QuanP").Find("Toggle").GetComponent<Toggle>().isOn = false;
        }
        else
        {
            transform.Find("QuanP").Find("Toggle").GetComponent<Toggle>().isOn = true;
        }

        transform.Find("Key_0").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[0].ToString();
        transform.Find("Key_1").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[1].ToString();
        transform.Find("Key_2").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[2].ToString();
        transform.Find("Key_3").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[3].ToString();
        transform.Find("Key_4").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[4].ToString();
        transform.Find("Key_5").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[5].ToString();
        transform.Find("Key_6").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[6].ToString();
        transform.Find("Key_7").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[7].ToString();
        transform.Find("Key_8").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[8].ToString();
        transform.Find("Key_9").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[9].ToString();
        transform.Find("Key_10").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[10].ToString();
        transform.Find("Key_11").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[11].ToString();
        transform.Find("Key_12").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[12].ToString();
        transform.Find("Key_13").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[13].ToString();
        transform.Find("Key_14").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[14].ToString();
        transform.Find("Key_15").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[15].ToString();
        transform.Find("Key_16").Find("KeyShow").Find("Text").GetComponent<Text>().text = Mainload.FastKey[16].ToString();

        // With ShowID 1 the language dropdown is locked, so this panel can change the language
        // only when ShowID is 0.
        if(ShowID == 1)
        {
            transform.Find("Language").Find("AllClass").GetComponent<Dropdown>().interactable = false;
        }
        else
        {
            transform.Find("Language").Find("AllClass").GetComponent<Dropdown>().interactable = true;
        }
    }

    /// <summary>
    /// Public entry that starts capture for the given slot; Update then assigns the next accepted
    /// key to Mainload.FastKey at that index.
    /// </summary>
    public void SelectKey(int KeyIndex)
    {
        KeyIndexSelect = KeyIndex;
    }

    //输入数据
    public void SetAudio()
    {
        // The slider value is rounded to the nearest integer before it is stored; for example, 0.6
        // becomes 1.
        Mainload.SetData[0] = Mathf.RoundToInt(transform.Find("Audio").Find("Slider").GetComponent<Slider>().value);//整数
    }
    public void SetMusic()
    {
        Mainload.SetData[1] = Mathf.RoundToInt(transform.Find("Music").Find("Slider").GetComponent<Slider>().value);//整数
    }
    public void SetFenB()
    {
        // The dropdown index is stored as a row of AllFenBData and applied at once, together with
        // the current fullscreen flag.
        Mainload.SetData[2] = transform.Find("FenB").Find("AllClass").GetComponent<Dropdown>().value;
        SetFenBQuanBing();
    }
    public void SetLoadSpeed()
    {
        // Right after SetLanguage the flag is set, so this call only clears it instead of storing
        // the option value produced by rebuilding the list.
        if(isChangeLanguage == false)
        {
            Mainload.SetData[5] = transform.Find("LoadSpeed").Find("AllClass").GetComponent<Dropdown>().value;
        }
        else
        {
            isChangeLanguage = false;
        }        
    }
    public void SetLanguage()
    {
        // The flag is raised before the options are rebuilt, so CreatLoadSpeed resets the
        // selection and SetLoadSpeed ignores its next call.
        isChangeLanguage = true;
        Mainload.SetData[4] = transform.Find("Language").Find("AllClass").GetComponent<Dropdown>().value;
        
        // Rebuilds the load speed options in the new language; 0.1 seconds later
        // UpdateLoadSpeedShow restores the stored SetData[5] selection.
        CreatLoadSpeed();
        Invoke("UpdateLoadSpeedShow",0.1f);
    }
    public void QuanPingSet()
    {
        // SetData[3] is normalised to 0 or 1 from the toggle, then the resolution is reapplied so
        // the fullscreen switch takes effect.
        Mainload.SetData[3] = 0;
        if(transform.Find("QuanP").Find("Toggle").GetComponent<Toggle>().isOn)
        {
            Mainload.SetData[3] = 1;
        }
        SetFenBQuanBing();
    }

    //其他功能
    private void SetFenBQuanBing()
    {
        // Width and height come from the AllFenBData row selected by SetData[2]. For example, a
        // row {1920, 1080} with SetData[3] = 1 requests 1920x1080 fullscreen, and any other
        // SetData[3] value requests windowed mode.
        bool isQuanP = false;
        if(Mainload.SetData[3] == 1)
        {
            isQuanP = true;
        }
        Screen.SetResolution(Mainload.AllFenBData[Mainload.SetData[2]][0], Mainload.AllFenBData[Mainload.SetData[2]][1], isQuanP);
    }

    private void CloseBT()
    {
        // Settings are saved before switching panels, so every close path (button, Back or
        // shortcut) keeps the changes.
        SaveData.SaveSetData();
        // ShowID 0 returns to StartGameUI and any other value returns to PanelA; both are looked
        // up as siblings under the same parent.
        if(ShowID == 0)
        {
            transform.parent.Find("StartGameUI").gameObject.SetActive(true);
        }
        else
        {
            transform.parent.Find("PanelA").gameObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }

    private void CreatLoadSpeed()
    {
        // Replaces the options with four entries taken from the '|'-separated Text_UIA[1352]
        // string in the current language, so that string needs at least four parts. During a
        // language change, each pass also sets the value to -1.
        transform.Find("LoadSpeed").Find("AllClass").GetComponent<Dropdown>().options = new List<Dropdown.OptionData>();
        for (int a = 0; a < 4; a++)
        {
            Dropdown.OptionData Option = new Dropdown.OptionData();
            Option.text = AllText.Text_UIA[1352][Mainload.SetData[4]].Split('|')[a];
            transform.Find("LoadSpeed").Find("AllClass").GetComponent<Dropdown>().options.Add(Option);
            if(isChangeLanguage == true)
            {
                transform.Find("LoadSpeed").Find("AllClass").GetComponent<Dropdown>().value = -1;
            }
        }
    }

    private void UpdateLoadSpeedShow()
    {
        // Called through Invoke by SetLanguage; reapplies the saved load speed index to the
        // rebuilt dropdown.
        transform.Find("LoadSpeed").Find("AllClass").GetComponent<Dropdown>().value = Mainload.SetData[5];
    }
}
