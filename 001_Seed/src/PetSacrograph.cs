/*
 * Drives a chain of nodes. UpdateNodeTopology clones nodes from a template and places each with a
 * line back to its predecessor, and SetLitNodes and ResetGraph set their lit state directly.
 * Update plays queued activation animations one node at a time, matching ids in effectStartIndex
 * to nodes by button tag. Each finished animation calls onActivationEffectEnd and highlights the
 * node whose tag is one higher; once the last node in list order is done, the button switches to
 * break. Node tags must parse as integers.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetSacrograph : MonoBehaviour
{
    public class PetSacrographNodeInfo
    {
        public Vector2 position;

        public int id;
    }

    public UILabel lblLayer;
    public UISprite sptResourceIcon1;
    public DynamicTexture dtResourceIcon1;
    public UILabel lblResourceLimit1;
    public UISprite sptResourceIcon2;
    public DynamicTexture dtResourceIcon2;
    public UILabel lblResourceLimit2;

    public UILabel lblAttribute;


    public System.Action<int> onActivationEffectEnd;

    public const string activationTag = "activation";
    public const string breakTag = "break";
    public UILabel lblActivationBtn;

    public NGUIButtonEvent activationButton;

    public PetSacrographNode nodeTemplate;

    public List<PetSacrographNode> nodes = new List<PetSacrographNode>();

    /// <summary>
    /// Queue of node ids whose activation effect should play, consumed front first by Update.
    /// </summary>
    public List<int> effectStartIndex = new List<int>();

    public const int nodesCount = 17;
    

    public UILabel lblAttributeName;

    public UILabel lblFolder;

    
    public Transform activePanel;
    public Transform topLevelTip;

    void Start()
    {
        nodes.Clear();
    }

    PetSacrographNode effectNode = null;

    void Update()
    {
        if (effectStartIndex.Count > 0)
        {
            // Ids with no matching node are dropped from the front until one matches or the queue
            // empties.
            if (effectNode == null)
            {
                while (!nodes.Exists(node => node.buttonEvent.Tag == effectStartIndex[0].ToString()))
                {
                    effectStartIndex.RemoveAt(0);

                    if (effectStartIndex.Count == 0)
                    {
                        return;
                    }
                }
                effectNode = nodes.Find(node => node.buttonEvent.Tag == effectStartIndex[0].ToString());
            }

            // UpdateLineEffect advances one step per frame and returns true only after its final
            // phase has run for 0.2 seconds, so one node's effect spans many frames.
            if (effectNode.UpdateLineEffect())
            {
                if (onActivationEffectEnd != null)
                {
                    onActivationEffectEnd.Invoke(int.Parse(effectNode.GetComponent<NGUIButtonEvent>().Tag));
                }

                // Reaching the last node in list order counts as all lit, which switches
                // the button to break.
                if (effectNode.buttonEvent.Tag == nodes[nodes.Count - 1].buttonEvent.Tag)
                {
                    AllNodesLit();
                }

                foreach (PetSacrographNode item in nodes)
                {
                    // Highlights the node whose tag is one past the finished node; for example,
                    // finishing tag 4 highlights tag 5.
                    if (int.Parse(item.buttonEvent.Tag) == (int.Parse(effectNode.buttonEvent.Tag) + 1))
                    {
                        item.sptLight.transform.localScale = Vector3.one;
                    }
                }

                effectStartIndex.RemoveAt(0);
                effectNode = null;
            }
        }
    }

    void AllNodesLit()
    {
        activationButton.Tag = PetSacrograph.breakTag;
        lblActivationBtn.text = Seed.App.game.multiLangMgr.GetText(5457);
    }

    /// <summary>
    /// Returns every node to the unlit look and rewinds its effect state machine to the first step,
    /// then resets the button to activation.
    /// </summary>
    public void ResetGraph()
    {
        foreach (PetSacrographNode node in nodes)
        {
            node.sptUnactiveIcon.transform.localScale = Vector3.one;
            node.sptActiveIcon.transform.localScale = Vector3.zero;

            node.sptLight.transform.localScale = Vector3.zero;
            node.sptLine.transform.localScale = Vector3.zero;
            node.effectState = PetSacrographNode.EFFECT_NONE;
        }
        activationButton.Tag = PetSacrograph.activationTag;
        lblActivationBtn.text = Seed.App.game.multiLangMgr.GetText(8000359);
    }

    public void SetLitNodes(int id)
    {
        // Tags up to id are shown lit with their lines, and tag id + 1 gets the highlight; for
        // example, id 3 lights tags up to 3 and highlights tag 4. Nodes above that are left
        // untouched, so moving to a lower id needs ResetGraph first.
        for (int i = 0; i < nodes.Count; i++)
        {
            PetSacrographNode node = nodes[i];
            if (int.Parse(node.buttonEvent.Tag) <= id)
            {
                node.sptActiveIcon.transform.localScale = Vector3.one;
                node.sptUnactiveIcon.transform.localScale = Vector3.zero;
                node.sptLine.transform.localScale = Vector3.one;
                node.sptLight.transform.localScale = Vector3.zero;
            }
            else if (int.Parse(node.buttonEvent.Tag) == id + 1)
            {
                node.sptActiveIcon.transform.localScale = Vector3.zero;
                node.sptUnactiveIcon.transform.localScale = Vector3.one;
                node.sptLine.transform.localScale = Vector3.zero;
                node.sptLight.transform.localScale = Vector3.one;
            }
        }

        if (id == int.Parse(nodes[nodes.Count - 1].buttonEvent.Tag))
        {
            AllNodesLit();
        }
    }

    public void UpdateNodeTopology(List<PetSacrographNodeInfo> nodeInfo)
    {
        for (int i = 0; i < nodeInfo.Count; i++)
        {
            // The list only grows: missing nodes are cloned from the template, while nodes beyond
            // nodeInfo.Count left from an earlier, longer call stay in place.
            if (i + 1 > nodes.Count)
            {
                nodes.Add( (PetSacrographNode)GameObject.Instantiate(nodeTemplate));
            }
            nodes[i].transform.parent = nodeTemplate.transform.parent;
            nodes[i].transform.localScale = Vector3.one;
            nodes[i].transform.localPosition = Vector3.zero;

            // The first node is its own predecessor, so UpdatePosition hits the 0/0 case and
            // leaves its line unrotated and unresized.
            if (i == 0)
            {
                nodes[i].UpdatePosition(nodeInfo[i], nodeInfo[i]);
            }
            else {
                nodes[i].UpdatePosition(nodeInfo[i - 1], nodeInfo[i]);
            }
        }
    }


    /// <summary>
    /// Linear search by button tag; returns null when no node has that tag.
    /// </summary>
    public PetSacrographNode FindSacrographNode(string nodeID)
    {
        for (int i = 0; i < nodes.Count; ++i)
        {
            if (nodes[i].buttonEvent.Tag == nodeID)
            {
                return nodes[i];
            }

        }
        return null;
    }

    /// <summary>
    /// Swaps which of the two panels is visible by scaling one to zero and the other to one.
    /// </summary>
    public void ShowTopLevelTip(bool isShow)
    {
        if (isShow)
        {
            activePanel.localScale = Vector3.zero;
            topLevelTip.localScale = Vector3.one;
        }
        else
        {
            activePanel.localScale = Vector3.one;
            topLevelTip.localScale = Vector3.zero;
        }
    }
}
