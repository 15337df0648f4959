/*
 * Publishes the page through a static Instance and sets its title text.
 */
using UnityEngine;

public class PetDefendPage : MonoBehaviour
{
    public static PetDefendPage Instance = null;

    public UILabel Title;

    void Awake()
    {
        Instance = this;
    }

    public void SetTitle(string title)
    {
        Title.text = title;
    }

}
