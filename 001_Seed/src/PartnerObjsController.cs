using UnityEngine;

/// <summary>
/// Paged grid of partner cards. It is the mail attachment pager; each slot also carries a
/// PartnerItem.
/// </summary>
public class PartnerObjsController : MailItemObjsController
{
    /// <summary>
    /// id is the server id of the partner meant for the slot; 0 takes the slot as it is.
    /// </summary>
    public PartnerItem GetItemByIndex(int index, long id)
    {
        ContentItem slot = GetItemByIndex(index);
        if (slot == null)
        {
            return null;
        }
        PartnerItem item = slot.GetComponent<PartnerItem>();
        if (id != 0)
        {
            item.id = id;
        }
        return item;
    }
}
