/*
 * Drives a marker with two event states on a building. On a countdown it rolls whether event 0,
 * event 1 or nothing shows. It hides both markers while build or edit mode is on and restores them
 * afterwards. Clicking either marker publishes the event id to Mainload.EventIDMinJu_Click and
 * marks the event panel as open.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinJuEventBT : MonoBehaviour
{
    /// <summary>
    /// Grows by PlayTimeRun[1] each fixed step while PlayTimeRun[0] is 1; once it reaches
    /// OutShowCD_Max a roll happens and it restarts at 0. E.g. with a step of 2, counting from 0
    /// takes 600 fixed steps before the roll.
    /// </summary>
    private int OutShowCD;
    private int OutShowCD_Max = 1200;
    private int EventID;
    /// <summary>
    /// True while build or edit mode has hidden the markers; ClickBT also sets it.
    /// </summary>
    private bool isBuildOrEdit;
    private GameObject _Event0;
    private GameObject _Event1;
    //------------UnityFunction------------//
    private void Awake()
    {
        _Event0 = transform.Find("0").gameObject;
        _Event1 = transform.Find("1").gameObject;
    }
    void Start()
    {
        //Event
        transform.Find("0").GetComponent<Button>().onClick.AddListener(ClickBT);
        transform.Find("1").GetComponent<Button>().onClick.AddListener(ClickBT);
        InitData();
    }
    private void FixedUpdate()
    {
        UpdateShow();
    }
    //------------InitData------------//
    private void InitData()
    {
        isBuildOrEdit = false;
        EventID = -1;
        // A random start below 1200 offsets the first roll of each marker.
        OutShowCD = TrueRandom.GetRanom(OutShowCD_Max);
    }
    //------------UpdateShow------------//
    private void UpdateShow()
    {
        if (Mainload.PlayTimeRun[0] == 1)
        {
            if (OutShowCD < OutShowCD_Max)
            {
                OutShowCD += Mainload.PlayTimeRun[1];
            }
            else
            {
                OutShowCD = 0;
                // The building row in BuildInto_c comes from the sibling index of this object's
                // great-grandparent; only field 5 equal to "0" allows an event.
                if (Mainload.BuildInto_c[transform.parent.parent.parent.GetSiblingIndex()][5] == "0")
                {
                    // While the event panel is open, EventID keeps its previous value, so the
                    // shown marker does not change.
                    if (!Mainload.isMinJuEventPanelOpen)
                    {
                        // Pick one event at random, then keep it only if a GetRanom(100) roll is
                        // below its field 0; with "30", 30 of the 100 possible rolls keep it. Ids
                        // other than 0 and 1 show no marker.
                        EventID = TrueRandom.GetRanom(Mainload.AllEventMinJuData.Count);

                        if (TrueRandom.GetRanom(100) >= int.Parse(Mainload.AllEventMinJuData[EventID][0]))
                        {
                            EventID = -1;
                        }
                    }
                }
                else
                {
                    EventID = -1;
                }

                // The activeSelf checks call SetActive only when the state actually changes.
                if (EventID == 0)
                {
                    if (!_Event0.activeSelf)
                    {
                        _Event0.SetActive(true);
                    }
                    if (_Event1.activeSelf)
                    {
                        _Event1.SetActive(false);
                    }
                }
                else if (EventID == 1)
                {
                    if (_Event0.activeSelf)
                    {
                        _Event0.SetActive(false);
                    }
                    if (!_Event1.activeSelf)
                    {
                        _Event1.SetActive(true);
                    }
                }
                else
                {
                    if (_Event0.activeSelf)
                    {
                        _Event0.SetActive(false);
                    }
                    if (_Event1.activeSelf)
                    {
                        _Event1.SetActive(false);
                    }
                }
            }
        }
        // Build and edit checks run every fixed step, even while PlayTimeRun[0] is not 1.
        if (Mainload.isBuildEdit || Mainload.isBuildMode)
        {
            if (!isBuildOrEdit)
            {
                isBuildOrEdit = true;
                if (_Event0.activeSelf)
                {
                    _Event0.SetActive(false);
                }
                if (_Event1.activeSelf)
                {
                    _Event1.SetActive(false);
                }
            }
        }
        else
        {
            if (isBuildOrEdit)
            {
                if (EventID == 0)
                {
                    if (!_Event0.activeSelf)
                    {
                        _Event0.SetActive(true);
                    }
                    if (_Event1.activeSelf)
                    {
                        _Event1.SetActive(false);
                    }
                }
                else if (EventID == 1)
                {
                    if (_Event0.activeSelf)
                    {
                        _Event0.SetActive(false);
                    }
                    if (!_Event1.activeSelf)
                    {
                        _Event1.SetActive(true);
                    }
                }
                else
                {
                    if (_Event0.activeSelf)
                    {
                        _Event0.SetActive(false);
                    }
                    if (_Event1.activeSelf)
                    {
                        _Event1.SetActive(false);
                    }
                }
                isBuildOrEdit = false;
            }
        }
    }
    //------------UIEven------------//
    private void ClickBT()
    {
        // EventID is cleared and isBuildOrEdit set, so the next fixed step outside build and edit
        // modes takes the restore branch and hides both markers.
        Mainload.EventIDMinJu_Click = EventID;
        EventID = -1;
        isBuildOrEdit = true;
        Mainload.isMinJuEventPanelOpen = true;
    }
}
