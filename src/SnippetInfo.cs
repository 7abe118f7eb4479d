/*
 * Holds metadata for one code snippet. The shorter constructor sets name, category, description
 * and tags; the tags list is stored as given, not copied.
 */
using System.Collections.Generic;

public sealed class SnippetInfo
{
    private string name;
    private string category;
    private string description;
    private string snippetId;
    private string shortcut;
    private List<string> tags;

    public SnippetInfo(string v_name, string v_category, string v_description, List<string> v_tags)
    {
        Name = v_name;
        SetCategory(v_category);
        Description = v_description;
        SetTags(v_tags);
    }

    /// <summary>
    /// This chains to the shorter constructor, then sets the id and shortcut; with the shorter
    /// constructor alone, both stay null.
    /// </summary>
    public SnippetInfo(string v_name, string v_category, string v_description, List<string> v_tags, string v_snippetId, string v_shortcut)
        : this(v_name, v_category, v_description, v_tags)
    {
        SetSnippetId(v_snippetId);
        SetShortcut(v_shortcut);
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public string GetCategory()
    {
        return category;
    }
    public void SetCategory(string e)
    {
        category = e;
    }

    public string Description
    {
        get { return description; }
        set { description = value; }
    }

    public string GetSnippetId()
    {
        return snippetId;
    }
    public void SetSnippetId(string e)
    {
        snippetId = e;
    }

    public string GetShortcut()
    {
        return shortcut;
    }
    public void SetShortcut(string e)
    {
        shortcut = e;
    }

    public List<string> GetTags()
    {
        return tags;
    }
    public void SetTags(List<string> e)
    {
        tags = e;
    }
}
