/*
 * Holds the filter words from FilterWord config as an array in config order. The array is used
 * both to detect words in a text and to mask them with asterisks in place. Load must run before
 * either method, since it fills the array. Both methods return at once on null or empty text.
 */
using System;
using System.Linq;

public class FilterWordContainer : DescContianer
{
    private string[] m_FilterWordList;
    public bool IsMatch(ref string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }

        for (int i = 0; i < m_FilterWordList.Length; i++)
        {
            // Substring match: a word found anywhere inside the text counts, even within a longer
            // word.
            if (text.Contains(m_FilterWordList[i]))
            {
                return true;
            }
        }
        return false;
    }

    public void ReplaceWord(ref string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        string replaceWord = string.Empty;
        // Each word found is replaced everywhere by the same number of asterisks, so a 3-character
        // word becomes "***" and the text keeps its length. Words are applied in array order, and
        // each later word is checked against text already masked by earlier ones.
        for (int i = 0; i < m_FilterWordList.Length; i++)
        {
            if (text.Contains(m_FilterWordList[i]))
            {
                replaceWord = string.Empty;
                for (int j = 0; j < m_FilterWordList[i].Length; j++)
                {
                    replaceWord += "*";
                }
                text = text.Replace(m_FilterWordList[i], replaceWord);
            }
        }
    }

    public override void Load()
    {
        string text = ResourcesManager.Instance.LoadConfigXML("FilterWord");
        FilterWordDesc[] descList = FilterWordDesc.Parse(text);
        // The array has one slot per parsed row, in the same order as the rows.
        m_FilterWordList = new string[descList.Length];
        for (int i = 0; i < descList.Length; i++)
        {
            m_FilterWordList[i] = descList[i].m_text;
        }
    }
}
