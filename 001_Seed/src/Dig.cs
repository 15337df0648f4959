/*
 * Drives the pet digging screen. Four row lists (dig spots, worker slots, pet menu entries and
 * rewards) are each rebuilt by destroying the old clones and cloning a hidden template again.
 * Worker slots are looked up by slot id and pet rows by list index. SelectPet keeps the pet infos,
 * the Work marks and the worker slots in step. Dig spots are shown or hidden by SetWorker, so
 * SetWorkShow has to run before SetWorkerMenu, or the spots would keep their isWork state without
 * regard to the workers.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pet treasure digging: the dig slots with their working pets, the pet menu, the treasure box
/// and the reward list. Rows are clones of the copy* templates; a row's button tag is its index.
/// </summary>
public class Dig : MonoBehaviour
{
    public static Dig Instance = null;

    public UILabel fightLab;
    public UILabel timeLab;
    public UISlider timeBar;
    public GameObject box;
    public UILabel boxTimeLab;
    public GameObject rewardPanel;
    public GameObject copyReward;
    public GameObject copyWorkShow;
    public GameObject copyWorker;
    public GameObject petMenu;
    public GameObject copyPet;
    /// <summary>
    /// Serves as the vertical step of the worker and pet rows and as the horizontal step of the
    /// reward row.
    /// </summary>
    public int rowHeight = 100;

    private List<GameObject> workShows = new List<GameObject>();
    private List<GameObject> workers = new List<GameObject>();
    private List<GameObject> pets = new List<GameObject>();
    private List<GameObject> rewards = new List<GameObject>();
    /// <summary>
    /// Holds the caller's own list, not a copy, so SelectPet's changes to isWork and workBoxId show
    /// up in the caller's objects.
    /// </summary>
    private List<DigUIInfo.Pet> petInfos = new List<DigUIInfo.Pet>();

    void Awake()
    {
        Instance = this;
        copyReward.transform.localScale = Vector3.zero;
        copyWorkShow.transform.localScale = Vector3.zero;
        copyWorker.transform.localScale = Vector3.zero;
        copyPet.transform.localScale = Vector3.zero;
    }

    public void SetFiaght(int combat)
    {
        fightLab.text = combat.ToString();
    }

    public void SetTime(string time, float progress)
    {
        timeLab.text = time;
        timeBar.value = progress;
    }

    public void SetWorkShow(List<DigUIInfo.WorkShow> list)
    {
        // Destroy takes effect at the end of the frame, but the list is emptied right away, so new
        // rows never mix with old ones.
        Clear(workShows);
        for (int i = 0; i < list.Count; i++)
        {
            // Each spot is placed at the position the info supplies and starts visible only if a
            // pet works there.
            AddRow(copyWorkShow, workShows, list[i].pos).SetActive(list[i].isWork);
        }
    }

    public void SetWorkerMenu(List<DigUIInfo.WorkButton> list)
    {
        Clear(workers);
        for (int i = 0; i < list.Count; i++)
        {
            GameObject obj = AddRow(copyWorker, workers, new Vector3(0, -rowHeight * i, 0));
            obj.GetComponentInChildren<NGUIButtonEvent>().Tag = list[i].workShowId.ToString();
            obj.transform.FindChild("Tip").GetComponent<UILabel>().text = list[i].tip;
            obj.transform.FindChild("Lock").gameObject.SetActive(list[i].isLock);
            // SetWorker looks up the slot by workShowId in workers, so while this loop runs each
            // id must not exceed the index of the row just added; ids 0, 1, 2 in order meet this.
            SetWorker(list[i].workShowId, list[i].workerIcon, list[i].workerBg, list[i].fight);
        }
    }

    public void SetPetMenu(List<DigUIInfo.Pet> list)
    {
        Clear(pets);
        petInfos = list;
        for (int i = 0; i < list.Count; i++)
        {
            GameObject obj = AddRow(copyPet, pets, new Vector3(0, -rowHeight * i, 0));
            // The tag is the row's index in the list, which is the petBoxId that SelectPet expects
            // back.
            obj.GetComponentInChildren<NGUIButtonEvent>().Tag = i.ToString();
            obj.GetComponentInChildren<DynamicTexture>().SetTexture(list[i].icon);
            obj.transform.FindChild("Bg").GetComponent<UISprite>().spriteName = list[i].bg;
            obj.transform.FindChild("Fight").GetComponent<UILabel>().text = list[i].fight.ToString();
            obj.transform.FindChild("Work").gameObject.SetActive(list[i].isWork);
        }
    }

    /// <summary>
    /// The pet leaves its old slot, and a pet that worked in the new slot is taken off.
    /// </summary>
    public void SelectPet(int petBoxId, int workBoxId)
    {
        DigUIInfo.Pet pet = petInfos[petBoxId];
        // Example: pet 2 works in slot 0 and is moved to slot 1, where pet 4 works. First slot 0
        // is emptied and its dig spot hidden.
        if (pet.isWork)
        {
            SetWorker(pet.workBoxId, string.Empty, string.Empty, 0);
        }
        for (int i = 0; i < petInfos.Count; i++)
        {
            // Then pet 4 loses its Work mark. If pet 2 already worked in slot 1, it is unmarked
            // here and marked again below.
            if (petInfos[i].isWork && petInfos[i].workBoxId == workBoxId)
            {
                petInfos[i].isWork = false;
                pets[i].transform.FindChild("Work").gameObject.SetActive(false);
            }
        }
        pet.isWork = true;
        pet.workBoxId = workBoxId;
        pets[petBoxId].transform.FindChild("Work").gameObject.SetActive(true);
        SetWorker(workBoxId, pet.icon, pet.bg, pet.fight);
    }

    /// <summary>
    /// The menu opens beside the slot index.
    /// </summary>
    public void ShowPetMenu(bool show, int index, int oldIndex)
    {
        petMenu.SetActive(show);
        if (show)
        {
            // The menu takes the local position of the worker row, so the two are expected to
            // share a parent.
            petMenu.transform.localPosition = workers[index].transform.localPosition;
        }
    }

    public void ShowBox(string time)
    {
        box.SetActive(true);
        boxTimeLab.text = time;
    }

    public void HideBox()
    {
        box.SetActive(false);
    }

    public void ShowReward(List<DigUIInfo.Reward> list)
    {
        rewardPanel.SetActive(true);
        Clear(rewards);
        for (int i = 0; i < list.Count; i++)
        {
            DigUIInfo.Reward reward = list[i];
            // Rewards run left to right, rowHeight apart, and each clone fills itself through its
            // PassRewardItem.
            AddRow(copyReward, rewards, new Vector3(rowHeight * i, 0, 0)).GetComponent<PassRewardItem>().SetInfo(reward.bg, reward.icon, reward.numb, reward.name, reward.fragment, reward.itemId, reward.itemType);
        }
    }

    public void HideReward()
    {
        rewardPanel.SetActive(false);
    }

    // An empty icon leaves the slot free; its dig spot shows only while a pet works there.
    private void SetWorker(int index, string icon, string bg, int fight)
    {
        // index is a slot id and must be below the number of worker rows built by SetWorkerMenu.
        Transform worker = workers[index].transform;
        worker.GetComponentInChildren<DynamicTexture>().SetTexture(icon);
        worker.FindChild("Bg").GetComponent<UISprite>().spriteName = bg;
        worker.FindChild("Fight").GetComponent<UILabel>().text = fight.ToString();
        // Dig spots are only touched when one exists for that slot.
        if (index < workShows.Count)
        {
            workShows[index].SetActive(!string.IsNullOrEmpty(icon));
        }
    }

    /// <summary>
    /// Each clone shares the template's parent and gets scale one, since the template is kept at
    /// zero scale.
    /// </summary>
    private GameObject AddRow(GameObject copy, List<GameObject> list, Vector3 pos)
    {
        GameObject obj = Instantiate(copy) as GameObject;
        obj.transform.parent = copy.transform.parent;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = pos;
        list.Add(obj);
        return obj;
    }

    private void Clear(List<GameObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Destroy(list[i]);
        }
        list.Clear();
    }
}
