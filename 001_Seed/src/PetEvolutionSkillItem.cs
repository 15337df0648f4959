using UnityEngine;

public class PetEvolutionSkillItem : MonoBehaviour
{
    public int skillId;
    public NGUIButtonEvent btn;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The button tag carries the skill id as text so the click handler can tell which skill was
    /// pressed.
    /// </summary>
    public void SetSkillId(int id)
    {
        skillId = id;
        btn.Tag = id.ToString();
    }
}
