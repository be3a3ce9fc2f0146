/*
 * Closes the city-selection panel, via its CloseBT button or the first shortcut key, and
 * reactivates the sibling InitGameUI panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SelectCityUI : MonoBehaviour
{
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(CloseBT);
    }

    void Update()
    {
        if(Input.GetKeyDown(Mainload.FastKey[0]))
        {
            CloseBT();
        }
    }

    private void CloseBT()
    {
        transform.parent.Find("InitGameUI").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
