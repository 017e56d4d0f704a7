/*
 * Scans text for any word from a lazily built character trie. The Root property loads the word
 * list on first use, splits it on '\n', trims and lowercases each line, and inserts it with
 * AddWord. CheckString lowercases the input and, from every starting position, walks the trie
 * forward until there is no child node, returning false at the first word end it reaches. If the
 * word list is missing, the trie stays empty and every string passes.
 */
using UnityEngine;

/// <summary>
/// 敏感词检查：词表在Resources/CheckText（一行一个词），建成TrieNode字典树
/// CheckString返回true表示文字里没有敏感词，可以使用
/// </summary>
public static class CheckText
{
    /// <summary>
    /// Null until the first Root access; once built, even empty, it is never reloaded.
    /// </summary>
    private static TrieNode _root;

    public static bool CheckString(string text)
    {
        // Null or empty input passes without building the trie.
        if (string.IsNullOrEmpty(text))
            return true;

        TrieNode root = Root;
        // Both the words and the input are lowercased, so matching ignores case.
        string s = text.ToLower();
        // Every start position is tried: with the word "ab" and input "xAbc", index 0 finds no
        // child for 'x', index 1 follows 'a' then 'b', reaches a word end and fails the check.
        for (int i = 0; i < s.Length; i++)
        {
            TrieNode node = root;
            for (int j = i; j < s.Length; j++)
            {
                node = node.GetSubNode(s[j]);
                // No child for this character means no word starts at position i, so the scan
                // moves to the next start.
                if (node == null)
                    break;
                // Returns at the first word end, so with "ab" and "abc" both listed, "abc" in the
                // text is caught as soon as "ab" completes.
                if (node.isKeyWordEnd)
                    return false;
            }
        }
        return true;
    }

    private static TrieNode Root
    {
        get
        {
            if (_root == null)
            {
                _root = new TrieNode();
                TextAsset words = Resources.Load("CheckText", typeof(TextAsset)) as TextAsset;
                if (words == null)
                {
                    Debug.Log("敏感词表Resources/CheckText不存在");
                    // _root is already non-null, so the load isn't retried and the log appears
                    // only once.
                    return _root;
                }
                foreach (string line in words.text.Split('\n'))
                {
                    // Trim also removes the '\r' left by Windows line endings after splitting on
                    // '\n'.
                    AddWord(line.Trim().ToLower());
                }
            }
            return _root;
        }
    }

    private static void AddWord(string word)
    {
        // Blank lines add nothing; without this check the root itself would be marked as a word
        // end and every non-empty text would fail.
        if (word.Length == 0)
            return;

        // Uses _root directly, which is safe only because AddWord is called from Root after _root
        // is assigned.
        TrieNode node = _root;
        foreach (char c in word)
        {
            // Shared prefixes reuse existing nodes, so "ab" and "ac" share the 'a' node.
            TrieNode sub = node.GetSubNode(c);
            if (sub == null)
            {
                sub = new TrieNode();
                node.AddSubNode(c, sub);
            }
            node = sub;
        }
        // A repeated word just sets the same flag again.
        node.isKeyWordEnd = true;
    }
}
