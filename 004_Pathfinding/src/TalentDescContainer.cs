/*
 * Loads the TalentConfig XML into a dictionary by id and a list of talent ids per army type, then
 * builds one binary tree per army type from those entries. Each tree's root is the first talent of
 * that type whose m_class is 1. Each node's children come from the ids in its first two m_next
 * strings. Queries read attribute strings, find the talent that lists a given attribute or child,
 * and list a tree's ids level by level. Load must run before any query, since it creates all three
 * dictionaries.
 */
using System.Collections.Generic;

public class TalentDescContainer : DescContianer
{
    private Dictionary<int, TalentDesc> m_talentDescDic;
    /// <summary>
    /// Maps each army type to the ids of its talents, in config order. Only ids accepted into
    /// m_talentDescDic are added.
    /// </summary>
    private Dictionary<EMili, List<int>> m_armyTalentDic;
    /// <summary>
    /// Maps each army type to the root of its talent tree. Types whose root cannot be found have no
    /// entry.
    /// </summary>
    private Dictionary<EMili, TalentNode> m_armyTalentTree;

    public TalentDescContainer()
    {
    }

    public TalentDesc GetData(int id)
    {
        TalentDesc talentDesc = null;
        m_talentDescDic.TryGetValue(id, out talentDesc);
        return talentDesc;
    }

    /// <summary>
    /// Reads field 0 of the attribute string at index as an int. Returns 0 for an unknown talent or
    /// an index past the end.
    /// </summary>
    public int GetAttrIDByIndex(int id, int index)
    {
        if (!IsExist(id))
        {
            return 0;
        }

        TalentDesc _tTalentDesc = GetData(id);
        if (_tTalentDesc.m_attr.Length > index)
        {
            return XmlHelper.GetIntValue(_tTalentDesc.m_attr[index], 0);
        }
        return 0;
    }

    public string GetAttrByIndex(int id, int index)
    {
        if (!IsExist(id))
        {
            return string.Empty;
        }

        TalentDesc _tTalentDesc = GetData(id);
        if (_tTalentDesc.m_attr.Length > index)
        {
            return _tTalentDesc.m_attr[index];
        }
        return string.Empty;
    }

    /// <summary>
    /// Searches all talents for an attribute string whose field 0 equals attrID, skipping empty
    /// strings, and returns that talent's id, or 0 when nothing matches. If several talents match,
    /// the result depends on the dictionary's enumeration order.
    /// </summary>
    public int GetAttrParentTalentID(int attrID)
    {
        foreach(TalentDesc td in m_talentDescDic.Values)
        {
            for (int i = 0; i < td.m_attr.Length; i++) 
            {
                if (td.m_attr[i] == string.Empty)
                {
					continue;
				}
                int id = XmlHelper.GetIntValue (td.m_attr [i], 0);
                if (id == attrID) 
                {
                    return td.m_id;
                }
            }
        }
        return 0;
    }

    public bool IsExist(int id)
    {
        return m_talentDescDic.ContainsKey(id);
    }

    /// <summary>
    /// Returns the id of a talent that lists talentId in field 0 of any of its m_next entries, or 0
    /// if none does. A talent whose m_next is a single empty string has no children and is skipped.
    /// An unknown talentId returns 0 before any search.
    /// </summary>
    public int GetParentId(int talentId)
    {
        if (!IsExist(talentId))
        {
            return 0;
        }
        foreach (TalentDesc td in m_talentDescDic.Values)
        {
            if (td.m_next.Length == 1 && td.m_next[0] == string.Empty)
            {
                continue;
            }
            for (int i = 0; i < td.m_next.Length; i++)
            {
                int id = XmlHelper.GetIntValue(td.m_next[i], 0);
                if (id == talentId)
                {
                    return td.m_id;
                }
            }
        }
        return 0;
    }

    public override void Load()
    {
        m_talentDescDic = new Dictionary<int, TalentDesc>();
        m_armyTalentDic = new Dictionary<EMili, List<int>>();
        string xml = ResourcesManager.Instance.LoadConfigXML("TalentConfig");
        TalentDesc[] talentDescList = TalentDesc.Parse(xml);
        for (int i = 0; i < talentDescList.Length; i++)
        {
            if (!m_talentDescDic.ContainsKey(talentDescList[i].m_id))
            {
                m_talentDescDic.Add(talentDescList[i].m_id, talentDescList[i]);
                if (!m_armyTalentDic.ContainsKey((EMili)talentDescList[i].m_armyType))
                {
                    m_armyTalentDic[(EMili)talentDescList[i].m_armyType] = new List<int>();
                }
                m_armyTalentDic[(EMili)talentDescList[i].m_armyType].Add(talentDescList[i].m_id);
            }
            else
            {
                Debuger.LogWarning("TalentConfig :id is repeated: " + talentDescList[i].m_id);
            }
        }
        InitTalentTree();
    }

    /// <summary>
    /// Needs m_talentDescDic and m_armyTalentDic to be filled, so it runs at the end of Load. When
    /// an army type has no root, GetParentNode returns 0, and the IsExist check then leaves that
    /// type without a tree.
    /// </summary>
    private void InitTalentTree()
    {
        m_armyTalentTree = new Dictionary<EMili, TalentNode>();

        foreach (KeyValuePair<EMili, List<int>> pair in m_armyTalentDic)
        {
            int rootNode = GetParentNode(pair.Value);
            if (IsExist(rootNode))
            {
                m_armyTalentTree[pair.Key] = CreateTalentTree(rootNode);
            }
        }
    }

    /// <summary>
    /// Returns the first id in the list whose talent has m_class 1, or 0 if none does. Every id
    /// passed in must exist, because the looked-up entry is read without a null check.
    /// </summary>
    public int GetParentNode(List<int> idList)
    {
        for (int i = 0; i < idList.Count; i++)
        {
            TalentDesc desc = GetData(idList[i]);
            if(desc.m_class == 1)
            {
                return desc.m_id;
            }
        }
        return 0;
    }

    /// <summary>
    /// Builds the subtree for parentID recursively. m_next[0] gives the left child and m_next[1]
    /// the right child, and each child is added only if its id exists. The m_next links must not
    /// lead back to an ancestor, or the recursion never ends. A node is always returned, even when
    /// its id has no entry.
    /// </summary>
    private TalentNode CreateTalentTree(int parentID)
    {
        TalentNode node = new TalentNode();
        node.m_Id = parentID;
        TalentDesc desc = GetData(node.m_Id);
        if (desc != null)
        {
            if (desc.m_next.Length >= 1 && desc.m_next[0] != string.Empty)
            {
                int leftNodeId = XmlHelper.GetIntValue(desc.m_next[0], 0);
                if (IsExist(leftNodeId))
                {
                    node.m_leftChild = CreateTalentTree(leftNodeId);
                }
            }

            if (desc.m_next.Length >= 2)
            {
                int rightNodeId = XmlHelper.GetIntValue(desc.m_next[1], 0);
                if (IsExist(rightNodeId))
                {
                    node.m_rightChild = CreateTalentTree(rightNodeId);
                }
            }
        }
        return node;
    }

    /// <summary>
    /// Walks the tree breadth-first, using a list as a queue. The front node's id is recorded, its
    /// left and then right child are appended, and the front is removed. For a root A with children
    /// B and C, where B has child D, the result is A, B, C, D. Returns null when the army type has
    /// no tree.
    /// </summary>
    public List<int> GetLayerOrder(EMili emili)
    {
        if (!m_armyTalentTree.ContainsKey(emili))
        {
            return null;
        }

        TalentNode root = m_armyTalentTree[emili];
        List<int> layerOrder = new List<int>();

        List<TalentNode> queue = new List<TalentNode>();
        queue.Add(root);
        while (queue.Count > 0)
        {
            layerOrder.Add(queue[0].m_Id);
            TalentNode node = queue[0];
            if (node.m_leftChild != null)
            {
                queue.Add(node.m_leftChild);
            }

            if (node.m_rightChild != null)
            {
                queue.Add(node.m_rightChild);
            }
            queue.RemoveAt(0);
        }
        return layerOrder;
    }

    /// <summary>
    /// A node of a per-army talent tree; a null child means that branch is absent.
    /// </summary>
    public class TalentNode
    {
        public int m_Id;
        public TalentNode m_leftChild;
        public TalentNode m_rightChild;
    }
}
