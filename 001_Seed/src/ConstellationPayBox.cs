/*
 * Shows one payment option: free uses left, soul and coin prices, a VIP lock that replaces the
 * coin option, and a mark on the selected currency. Constellation passes the same values to every
 * box, and SelectPayState changes only the mark.
 */
using UnityEngine;

public class ConstellationPayBox : MonoBehaviour {

    public Transform freeTra;
    public UILabel freeNumbLab;

    public Transform noFreeTra;

    public Transform vipLockTra;
    public UILabel vipLvLab;

    public Transform coinTra;
    public UILabel coinNumbLab;
    public Transform byCoinFlag;

    public UILabel soulNumbLab;
    public Transform bySoulFlag;


    public void SetInfo(int freeNumb, int soulNumb, int coinNumb, bool vipLock, string privileged, bool isSoul)
    {
        // freeTra and freeNumbLab may be left unassigned. Such a box skips the free count and
        // always shows noFreeTra.
        if (freeNumbLab != null)
        {
            freeNumbLab.text = freeNumb.ToString();
        }
        soulNumbLab.text = soulNumb.ToString();
        coinNumbLab.text = coinNumb.ToString();
        vipLvLab.text = privileged;

        if (freeTra != null)
        {
            // Any freeNumb above 0 shows the free face; 0 or less shows the paid face.
            if (freeNumb > 0)
            {
                freeTra.localScale = Vector3.one;
                noFreeTra.localScale = Vector3.zero;
            }
            else
            {
                freeTra.localScale = Vector3.zero;
                noFreeTra.localScale = Vector3.one;
            }
        }
        else
        {
            noFreeTra.localScale = Vector3.one;
        }

        // When locked, the lock and vipLvLab's privileged text take the coin option's place.
        if (vipLock)
        {
            vipLockTra.localScale = Vector3.one;
            coinTra.localScale = Vector3.zero;
        }
        else
        {
            vipLockTra.localScale = Vector3.zero;
            coinTra.localScale = Vector3.one;
        }

        // Applied last, so SetInfo also resets which currency is marked.
        SelectPayTag(isSoul);
    }

    /// <summary>
    /// Exactly one of the two currency marks is visible after this call.
    /// </summary>
    public void SelectPayTag(bool bySoul)
    {
        if (bySoul)
        {
            bySoulFlag.localScale = Vector3.one;
            byCoinFlag.localScale = Vector3.zero;
        }
        else
        {
            bySoulFlag.localScale = Vector3.zero;
            byCoinFlag.localScale = Vector3.one;
        }
    }
}
