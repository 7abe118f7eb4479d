/*
 * Holds a primary and a secondary word list. Both start empty, and the setters replace them with
 * the caller's list instances.
 */
using System.Collections.Generic;

internal sealed class WordLists
{
    private List<string> primaryList = new List<string>();
    private List<string> secondaryList = new List<string>();

    public WordLists() {}
    public List<string> GetPrimaryList()
    {
        return primaryList;
    }
    public void SetPrimaryList(List<string> e)
    {
        primaryList = e;
    }
    public List<string> GetSecondaryList()
    {
        return secondaryList;
    }
    public void SetSecondaryList(List<string> e)
    {
        secondaryList = e;
    }
}
