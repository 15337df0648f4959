/*
 * Each click moves the panel one step around a cycle: closed to all, all to one, and one to
 * closed. _null does nothing.
 */
using UnityEngine;

public class BattleTaskButton : MonoBehaviour {
    public enum Type
    {
        _null,
        close,
        openOne,
        openAll,
    }

    public Type type;

    void OnClick()
    {
        if (type == Type.close)
        {
            BattleTask.Instance.ShowAll();
        }
        else if (type == Type.openAll)
        {
            BattleTask.Instance.ShowOne();
        }
        else if(type == Type.openOne)
        {
            BattleTask.Instance.Close();
        }
    }
}
