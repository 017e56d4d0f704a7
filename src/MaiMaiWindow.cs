/*
 * Holds UI references for a buy and sell window. init opens the buy view through showBuy(true),
 * and close hides the window and destroys it at once.
 */
using BansheeGz.BGDatabase;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MaiMaiWindow : MonoBehaviour
{
    public Transform itemnode;
    public Item itemPrefabs;
    public GameObject detailnode;
    public Text namelabel, typelabel, goldnamelabel, qtylabel, goldlabel, buttonlabel;

    public void init()
    {
        showBuy(true);
    }

    public void qtyPre()
    {

    }

    public void qtyNext()
    {

    }

    public void showBuy(bool isOn)
    {

    }

    public void showSell(bool isOn)
    {

    }

    public void close()
    {
        gameObject.SetActive(false);
        DestroyImmediate(gameObject);
    }

}
