/*
 * Closes part of the UI through Constellation.Instance according to type. activeStar, starInfo,
 * strenthen and orangeGift hide whole popups. activeStarAtt and updateStarAtt hide only the active
 * or update sub-panel of the star info popup, leaving the popup open.
 */
using UnityEngine;

public class ConstellationPopCloseButton : MonoBehaviour {

    public enum Type
    {
        activeStar,
        starInfo,
        activeStarAtt,
        strenthen,
        orangeGift,
        updateStarAtt
    }

    public Type type;

    void OnClick()
    {
        if (type == Type.activeStar)
        {
            Constellation.Instance.activeStarPop.SetEnable(false);
        }
        else if(type == Type.starInfo)
        {
            Constellation.Instance.starInfoPop.SetEnable(false);
        }
        else if (type == Type.activeStarAtt)
        {
            Constellation.Instance.starInfoPop.SetActiveTraEnable(false);
        }
        else if (type == Type.strenthen)
        {
            Constellation.Instance.starMapInfoPop.SetEnable(false);
        }
        else if (type == Type.orangeGift)
        {
            Constellation.Instance.orangeGiftPop.SetEnable(false);
        }
        else if (type == Type.updateStarAtt)
        {
            Constellation.Instance.starInfoPop.SetUpdateTraEnable(false);
        }
    }
}
