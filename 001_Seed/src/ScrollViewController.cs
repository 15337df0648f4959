/*
 * Scrolls a list of transforms along one axis, either as an endless loop or as a bounded list that
 * springs back to its edges. OnDrag clamps the drag delta, moves every live item and seeds an
 * inertia value. Each frame, Update recycles items that leave the min/max band when looping. Once
 * no held mouse button or moving touch remains, Update plays out the inertia and then snaps the
 * nearest item onto targetPosition when looping, or pulls the list back inside the band when
 * bounded. All item moves go through moveItems, which also records the direction that the
 * recycling, drag limit and border snap read. The first itemCount entries of itemList are treated
 * as the live items; vertical lists grow downward and horizontal lists grow rightward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScrollViewController : MonoBehaviour
{
    public List<Transform> itemList = new List<Transform>();

    public Vector3 targetPosition;
    public Vector3 startPosition = Vector3.zero;

    public bool isVertical = true;
    public float maxScrowSpeed = 20f;

    public bool CanDrag = true;
    public bool MoveLoop = true;
    public bool limitDrag = true;
    /// <summary>
    /// Spacing between neighbouring items; also the overshoot limit in checkDragEnable.
    /// </summary>
    public int itemOffset;
    /// <summary>
    /// max and min bound the band on the scroll axis; for vertical lists max is the top and min the
    /// bottom.
    /// </summary>
    public float max;
    public float min;
    private MoveDirection moveDirection = MoveDirection.no;
    private MoveDirection borderDirection = MoveDirection.no;

    private bool isDraging;
    private int _itemCount;

    /// <summary>
    /// Recounted on every read by scanning all entries for active ones; the count is then used as
    /// the length of the list's front segment.
    /// </summary>
    private int itemCount
    {
        get
        {
            _itemCount = 0;
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].gameObject.activeInHierarchy)
                {
                    _itemCount++;
                }
            }
            return _itemCount;
        }
    }

    /// <summary>
    /// Exposed in the Inspector context menu; shifts the live items together so the first one lands
    /// on startPosition, keeping their spacing.
    /// </summary>
    [ContextMenu("Reset Clipping Position")]
    public void ResetClippingPosition()
    {
        if (itemCount <= 0)
            return;

        Vector3 offset = itemList[0].localPosition - startPosition;

        for (int i = 0; i < itemCount; i++)
        {
            itemList[i].localPosition -= offset;
        }
    }

    public void moveItems(Vector3 offset)
    {
        // The direction is recorded before the empty check, and even for a zero offset (as down or
        // left), because the snap, recycle and border logic read it later.
        if (isVertical)
        {
            if (offset.y > 0)
            {
                moveDirection = MoveDirection.up;
            }
            else
            {
                moveDirection = MoveDirection.down;
            }
        }
        else
        {
            if (offset.x > 0)
            {
                moveDirection = MoveDirection.right;
            }
            else
            {
                moveDirection = MoveDirection.left;
            }
        }

        if (itemCount <= 0)
            return;

        // All live items move by the same offset, so their spacing never changes.
        if (checkDragEnable())
        {
            for (int i = 0; i < itemCount; i++)
            {
                itemList[i].localPosition += offset;
            }
        }
    }

    /// <summary>
    /// Only bounded lists with limitDrag set are restricted, and only while a drag is in progress;
    /// inertia and snap moves always pass.
    /// </summary>
    bool checkDragEnable()
    {
        if (MoveLoop)
            return true;

        if (!limitDrag)
            return true;

        if (!isDraging)
            return true;

        // A move is allowed while the leading item (first for up and left, last for down and
        // right) has not crossed its bound. Once it has, the move is blocked when the trailing
        // item sits more than itemOffset inside the opposite bound. Example for up with min -300
        // and itemOffset 100: a last item at -150 is 150 above min, so the drag stops.
        switch (moveDirection)
        {
            case MoveDirection.up:
                if (max - itemList[0].localPosition.y > 0f)
                    return true;

                if (itemList[itemCount - 1].localPosition.y - min > itemOffset)
                    return false;
                break;
            case MoveDirection.down:
                if (itemList[itemCount - 1].localPosition.y - min > 0f)
                    return true;

                if (max - itemList[0].localPosition.y > itemOffset)
                    return false;
                break;
            case MoveDirection.left:
                if (itemList[0].localPosition.x - min > 0f)
                    return true;

                if (max - itemList[itemCount - 1].localPosition.x > itemOffset)
                    return false;
                break;
            case MoveDirection.right:
                if (max - itemList[itemCount - 1].localPosition.x > 0f)
                    return true;
                
                if (itemList[0].localPosition.x - min > itemOffset)
                    return false;
                break;
        }
        return true;
    }

    /// <summary>
    /// Looping only: each frame, at most one item that has crossed the band on the side the list
    /// moves toward is moved to the other end, one itemOffset beyond the item there. It is also
    /// reordered in the list so index order keeps matching position order.
    /// </summary>
    void checkTransformPosition()
    {
        if (!MoveLoop)
            return;

        if (itemCount <= 0)
            return;

        switch (moveDirection)
        {
            case MoveDirection.right:
                // Example with itemOffset 100 and max 300: once the last item reaches x 310, it
                // moves to the first item's x minus 100 and becomes entry 0.
                if (itemList[itemCount - 1].localPosition.x > max)
                {
                    refreshTransformPosition(itemCount - 1, 0, new Vector3(itemList[0].localPosition.x - itemOffset, itemList[0].localPosition.y, itemList[0].localPosition.z));
                }
                break;
            case MoveDirection.left:
                if (itemList[0].localPosition.x < min)
                {
                    refreshTransformPosition(0, itemCount - 1, new Vector3(itemList[itemCount - 1].localPosition.x + itemOffset, itemList[itemCount - 1].localPosition.y, itemList[itemCount - 1].localPosition.z));
                }
                break;
            case MoveDirection.up:
                if (itemList[0].localPosition.y > max)
                {
                    refreshTransformPosition(0, itemCount - 1, new Vector3(itemList[itemCount - 1].localPosition.x, itemList[itemCount - 1].localPosition.y - itemOffset, itemList[itemCount - 1].localPosition.z));
                }
                break;
            case MoveDirection.down:
                if (itemList[itemCount - 1].localPosition.y < min)
                {
                    refreshTransformPosition(itemCount - 1, 0, new Vector3(itemList[0].localPosition.x, itemList[0].localPosition.y + itemOffset, itemList[0].localPosition.z));
                }
                break;
        }
    }

    /// <summary>
    /// The same transform is removed and reinserted. The target index applies after the removal, so
    /// itemCount - 1 puts it at the end of the live segment.
    /// </summary>
    void refreshTransformPosition(int originalIndexInList, int targetIndexInList, Vector3 targetPosition)
    {
        Transform temp = itemList[originalIndexInList];
        temp.localPosition = targetPosition;
        itemList.RemoveAt(originalIndexInList);
        itemList.Insert(targetIndexInList, temp);
    }

    /// <summary>
    /// Bounded only: returns the shift that pulls the list back inside min/max after motion in
    /// moveDirection, or zero when no edge has come loose, and records which edge it aligned in
    /// borderDirection.
    /// </summary>
    Vector3 getBorderOffsetPosition()
    {
        if (itemCount <= 0)
            return Vector3.zero;

        switch (moveDirection)
        {
            case MoveDirection.right:
                if (itemList[0].localPosition.x > min)
                {
                    borderDirection = MoveDirection.right;
                    return new Vector3(min - itemList[0].localPosition.x, 0, 0);
                }
                break;
            case MoveDirection.left:
                if (itemList[itemCount - 1].localPosition.x < max)
                {
                    // If aligning the last item to max would leave the first item right of min,
                    // the list is shorter than the band and is aligned by its first item instead.
                    // Example with min 0 and max 100: first at -10 and last at 30 gives 60 > 0, so
                    // the shift is +10; first at -50 and last at 50 gives 0, so the last item goes
                    // to max with a shift of +50.
                    if (max - itemList[itemCount - 1].localPosition.x + itemList[0].localPosition.x > min)
                    {
                        borderDirection = MoveDirection.right;
                        return new Vector3(min - itemList[0].localPosition.x, 0, 0);
                    }
                    borderDirection = MoveDirection.left;
                    return new Vector3(max - itemList[itemCount - 1].localPosition.x, 0, 0);
                }
                break;
            case MoveDirection.up:
                if (itemList[itemCount - 1].localPosition.y > min)
                {
                    // Vertical mirror: if aligning the last item to min would leave the first item
                    // below max, the first item is put at max instead.
                    if (min - itemList[itemCount - 1].localPosition.y + itemList[0].localPosition.y < max)
                    {
                        borderDirection = MoveDirection.down;
                        return new Vector3(0, max - itemList[0].localPosition.y, 0);
                    }
                    borderDirection = MoveDirection.up;
                    return new Vector3(0, min - itemList[itemCount - 1].localPosition.y, 0);
                }
                break;
            case MoveDirection.down:
                if (itemList[0].localPosition.y < max)
                {
                    borderDirection = MoveDirection.down;
                    return new Vector3(0, max - itemList[0].localPosition.y, 0);
                }
                break;
        }

        return Vector3.zero;
    }

    /// <summary>
    /// Loop snap: the offset that brings the live item nearest to targetPosition exactly onto it,
    /// or zero when no item is live.
    /// </summary>
    Vector3 getMinOffsetPosition()
    {
        int targetIndex = getMinDistanceItemIndex();
        if (targetIndex >= 0)
        {
            return targetPosition - itemList[targetIndex].localPosition;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Linear search over the live items; returns -1 when there are none, and ties keep the earlier
    /// index.
    /// </summary>
    int getMinDistanceItemIndex()
    {
        float minDistance = 100000000;
        int targetIndexInList = -1;

        for (int i = 0; i < itemCount; i++)
        {
            float distance = Vector3.Distance(itemList[i].localPosition, targetPosition);
            if (distance < minDistance)
            {
                minDistance = distance;
                targetIndexInList = i;
            }
        }
        return targetIndexInList;
    }

    public bool canInertia = true;
    private bool inertiaFlag;
    /// <summary>
    /// inertiaRatio turns a drag delta into an inertia value. inertiaSpeed is both the share of
    /// that value moved each frame and the share removed from it.
    /// </summary>
    private float inertiaRatio = 8;
    public float inertiaSpeed = 0.1f;
    private float inertiaValue;
    public float maxInertiavlue = 500;

    /// <summary>
    /// Clamps to ±maxInertiavlue × ratio; with the default 500 and a ratio of 0.6, the cap is ±300.
    /// </summary>
    private float GetTrueInertiaValue(float value, float ratio = 1)
    {
        if (value > 0)
        {
            if (value > maxInertiavlue * ratio)
            {
                return maxInertiavlue * ratio;
            }
            return value;
        }
        else if (value < 0)
        {
            if (value < -maxInertiavlue * ratio)
            {
                return -maxInertiavlue * ratio;
            }
            return value;
        }
        else
        {
            return 0;
        }
    }

    public void OnDrag(Vector2 delta)
    {
        if (itemCount <= 0)
            return;

        if (!CanDrag)
            return;

        // For vertical lists, when the first and last items are both inside the min/max band,
        // the drag is ignored.
        if (isVertical && itemList.Count > 0)
            if (itemList[itemList.Count - 1].localPosition.y >= min && itemList[0].localPosition.y <= max)
                return;


        // Each axis is clamped to ±maxScrowSpeed before it feeds both the move and the inertia.
        if (delta.x > maxScrowSpeed)
            delta.x = maxScrowSpeed;
        if (delta.x < -maxScrowSpeed)
            delta.x = -maxScrowSpeed;

        if (delta.y > maxScrowSpeed)
            delta.y = maxScrowSpeed;
        if (delta.y < -maxScrowSpeed)
            delta.y = -maxScrowSpeed;

        // A drag up keeps the bottom border that the last snap set, so that a second drag up at the
        // bottom is seen by isSecondSameDirectionDrag.
        if (!(isVertical && delta.y > 0))
            borderDirection = MoveDirection.no;


        // Set here and cleared in Update on the first frame with no held button or moving touch,
        // so checkDragEnable limits only hand-driven moves.
        isDraging = true;
        if (isVertical)
        {
            moveItems(new Vector3(0, delta.y, 0));
            if (canInertia)
            {
                inertiaFlag = true;
                // The inertia is the clamped delta times 8, capped by GetTrueInertiaValue: a drag
                // of 20 gives 160.
                inertiaValue = delta.y * inertiaRatio;
                inertiaValue = GetTrueInertiaValue(inertiaValue, 0.6f);
            }
        }
        else
        {
            moveItems(new Vector3(delta.x, 0, 0));
            if (canInertia)
            {
                inertiaFlag = true;
                inertiaValue = delta.x * inertiaRatio;
                inertiaValue = GetTrueInertiaValue(inertiaValue, 0.6f);
            }
        }
    }

    private void Update()
    {
        // Recycling runs every frame, even during a drag, before the input checks.
        checkTransformPosition();

        // While the left mouse button is held or the first touch is moving, the drag owns the list
        // and no inertia or snap runs.
        if (Input.GetMouseButton(0))
            return;
        if (Input.touchCount >= 1 && Input.touches[0].phase == TouchPhase.Moved)
            return;

        isDraging = false;

        if (inertiaFlag && canInertia)
        {
            //推算后的动画

            if (isVertical)
            {
                moveItems(new Vector3(0, inertiaValue * inertiaSpeed, 0));
            }
            else
            {
                moveItems(new Vector3(inertiaValue * inertiaSpeed, 0, 0));
            }
            // Example with 160 and inertiaSpeed 0.1: the moves are 16, 14.4, 12.96 and so on, and
            // inertia ends after 36 frames, when the value drops below 4.
            inertiaValue -= inertiaValue * inertiaSpeed;

            if (Mathf.Abs(inertiaValue) < 4)
            {
                inertiaFlag = false;
            }
        }
        else
        {
            //不再滑动后的校准，分环形和非环形，两个校准轴，
            if (MoveLoop)
            {
                // The whole offset is applied in one frame, so the snap is immediate. Because it
                // goes through moveItems, it also sets moveDirection for the next frame's
                // recycling and for isSecondSameDirectionDrag.
                Vector3 targetPosition = getMinOffsetPosition();
                if (targetPosition != Vector3.zero)
                {
                    moveItems(targetPosition);
                }
            }
            else
            {
                Vector3 targetPosition = getBorderOffsetPosition();
                if (targetPosition != Vector3.zero)
                {
                    moveItems(targetPosition);
                }
            }
        }
    }

    /// <summary>
    /// With isBoss, the item is appended after the last entry of the whole list, live or not. With
    /// isOrder, it goes first at the old first position and every other entry shifts one itemOffset
    /// down (vertical) or right (horizontal). Otherwise it is inserted after the last live item,
    /// one itemOffset beyond it. An empty list places it at startPosition.
    /// </summary>
    public void addItem(Transform trans, bool isOrder = false, bool isBoss = false)
    {
        if (isBoss)
        {
            if (itemList.Count <= 0)
            {
                trans.localPosition = startPosition;
            }
            else
            {
                if (isVertical)
                {
                    trans.localPosition = new Vector3(itemList[itemList.Count - 1].localPosition.x, itemList[itemList.Count - 1].localPosition.y - itemOffset, itemList[itemList.Count - 1].localPosition.z);
                }
                else
                {
                    trans.localPosition = new Vector3(itemList[itemList.Count - 1].localPosition.x + itemOffset, itemList[itemList.Count - 1].localPosition.y, itemList[itemList.Count - 1].localPosition.z);
                }
            }

            itemList.Add(trans);
        }
        else if (isOrder)
        {
            //正序添加 头部- > 尾
            if (itemCount <= 0)
            {
                trans.localPosition = startPosition;
            }
            else
            {
                trans.localPosition = itemList[0].localPosition;
            }

            itemList.Insert(0, trans);

            for (int i = 1; i < itemList.Count; i++)
            {
                if (isVertical)
                {
                    itemList[i].localPosition = new Vector3(itemList[i].localPosition.x, itemList[i].localPosition.y - itemOffset, itemList[i].localPosition.z);
                }
                else
                {
                    itemList[i].localPosition = new Vector3(itemList[i].localPosition.x + itemOffset, itemList[i].localPosition.y, itemList[i].localPosition.z);
                }
            }
        }
        else
        {
            if (itemCount <= 0)
            {
                trans.localPosition = startPosition;
            }
            else
            {
                if (isVertical)
                {
                    trans.localPosition = new Vector3(itemList[itemCount - 1].localPosition.x, itemList[itemCount - 1].localPosition.y - itemOffset, itemList[itemCount - 1].localPosition.z);
                }
                else
                {
                    trans.localPosition = new Vector3(itemList[itemCount - 1].localPosition.x + itemOffset, itemList[itemCount - 1].localPosition.y, itemList[itemCount - 1].localPosition.z);
                }
            }

            itemList.Insert(itemCount, trans);
        }
    }

    /// <summary>
    /// Each live item after No takes its predecessor's position so the gap closes; then item No is
    /// destroyed and removed. An index past the live items is ignored.
    /// </summary>
    public void removeItem(int No)
    {
        if (No > itemCount - 1)
            return;

        for (int i = itemCount - 1; i > No; i--)
        {
            itemList[i].localPosition = itemList[i - 1].localPosition;
        }

        Destroy(itemList[No].gameObject);
        itemList.RemoveAt(No);
    }

    /// <summary>
    /// Destroys every entry, live or not, before emptying the list.
    /// </summary>
    public void clearItems()
    {
        int count = itemList.Count;

        for (int i = 0; i < count; i++)
        {
            Destroy(itemList[i].gameObject);
            itemList[i] = null;
        }

        itemList.Clear();
    }

    /// <summary>
    /// 获取靠近滑动位置的对象，TargetPositionNumber
    /// </summary>
    public int getTargetPositionNumber()
    {
        // Item names must be integers, because int.Parse throws FormatException otherwise; returns
        // -1 when no item is live.
        int targetIndex = getMinDistanceItemIndex();
        if (targetIndex >= 0)
        {
            return int.Parse(itemList[targetIndex].name);
        }
        return -1;
    }

    /// <summary>
    /// 根据对象的PositionNumber，设置对象在滑动范围内
    /// </summary>
    public void setTargetPositionNumber(int num)
    {
        // Moves the list so the live item whose name parses to num sits on targetPosition; nothing
        // moves when no name matches or the item is already there.
        Vector3 targetPosition = getTargetOffsetPosition(num);

        if (targetPosition != Vector3.zero)
        {
            moveItems(targetPosition);
        }
    }

    private Vector3 getTargetOffsetPosition(int num)
    {
        Vector3 targetPosition = Vector3.zero;

        for (int i = 0; i < itemCount; i++)
        {
            // When several names match, the last one decides the offset.
            if (int.Parse(itemList[i].name) == num)
            {
                targetPosition = this.targetPosition - itemList[i].localPosition;
            }
        }

        return targetPosition;
    }

    /// <summary>
    /// True when the last border snap aligned the last item to min and the list is now moving up.
    /// Assigning any value, true or false, clears that record.
    /// </summary>
    public bool isSecondSameDirectionDrag
    {
        get
        {
            if (borderDirection == MoveDirection.up && moveDirection == MoveDirection.up)
            {
                return true;
            }
            return false;
        }
        set
        {
            borderDirection = MoveDirection.no;
        }
    }

    /// <summary>
    /// Moves the list so the last live item sits at min on y, with targetPosition's x and z; needs
    /// at least one live item.
    /// </summary>
    public void setLastItemToBottom()
    {
        Vector3 targetPosition = new Vector3(this.targetPosition.x, min, this.targetPosition.z);
        Vector3 positionOffset = targetPosition - itemList[itemCount - 1].localPosition;
        if (positionOffset != Vector3.zero)
        {
            moveItems(positionOffset);
        }
    }

    /// <summary>
    /// Moves the list so the first live item sits at max on y, with targetPosition's x and z; needs
    /// at least one live item.
    /// </summary>
    public void setFirstItemToTop()
    {
        Vector3 targetPosition = new Vector3(this.targetPosition.x, max, this.targetPosition.z);
        Vector3 positionOffset = targetPosition - itemList[0].localPosition;
        if (positionOffset != Vector3.zero)
        {
            moveItems(positionOffset);
        }
    }

    /// <summary>
    /// no is the starting value of both direction fields and the cleared state of borderDirection.
    /// </summary>
    private enum MoveDirection
    {
        right,
        left,
        up,
        down,
        no
    }
}
