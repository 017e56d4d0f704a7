/*
 * Node of a character trie. Children are keyed by character, and isKeyWordEnd marks that the path
 * to this node spells a complete keyword.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrieNode
{
    Dictionary<char, TrieNode> subNodes = new Dictionary<char, TrieNode>();
    bool _isEnd;

    public void AddSubNode(char key, TrieNode node)
    {
        subNodes.Add(key,node);
    }

    /// <summary>
    /// Returns null when no child exists for the key.
    /// </summary>
    public TrieNode GetSubNode(char key)
    {
        if (subNodes.ContainsKey(key))
            return subNodes[key];

        return null;
    }
   
    public bool isKeyWordEnd
    {
        get
        {
            return _isEnd;
        }
        set
        {
            _isEnd = value;
        }
    }
}
