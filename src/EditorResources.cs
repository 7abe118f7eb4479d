using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using ActiproSoftware.Windows.Themes;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

/// <summary>
/// Loads languages, snippets and highlighting styles from resources embedded in the executing
/// assembly.
/// </summary>
internal static class EditorResources
{
    /// <summary>
    /// Theme state seen by the last RefreshThemeHighlighting call, starting as not dark.
    /// </summary>
    private static bool isDarkTheme;

    /// <summary>
    /// Resource names not found in the assembly are skipped, and a null snippet set adds nothing,
    /// so the folder may be empty.
    /// </summary>
    private static ICodeSnippetFolder GetCodeSnippetFolder(string v_name, string[] v_resname_items)
    {
        ICodeSnippetFolder root_folder;
        Stream stream;

        //Create the root folder that will expose the language snippets
        root_folder = new CodeSnippetFolder(v_name);

        //Load filenames for snippet sets
        foreach (string filename in v_resname_items)
            using (stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(filename))
                if (stream != null)
                {
                    //Load the set of snippets into the stream from the EXE
                    IEnumerable<ICodeSnippet> snippets = new CodeSnippetSerializer().LoadFromStream(stream);

                    //If snippets were successfully loaded into the stream
                    if (snippets != null)
                        foreach (ICodeSnippet snippet in snippets)

                            //Add each snippet to the appropriate folder
                            root_folder.Items.Add(snippet);
                }

        //Return the complete tree of snippet folders
        return root_folder;
    }

    /// <summary>
    /// If the prefixed resource is missing, the language is left as it was.
    /// </summary>
    public static void InitializeLanguage(ISyntaxLanguage v_syntaxEditor, string v_resname)
    {
        string resname = "BrabeZo.Syntax." + v_resname;

        using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(resname))
            if (s != null)
                new SyntaxLanguageDefinitionSerializer().InitializeFromStream(v_syntaxEditor, s);
    }

    /// <summary>
    /// A missing resource yields PlainText instead of null; the name is prefixed with
    /// "BrabeZo.Syntax.".
    /// </summary>
    public static ISyntaxLanguage LoadLanguage(string v_resname)
    {
        string resname = "BrabeZo.Syntax." + v_resname;

        using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(resname))
            //Returns a ISyntaxLanguage created from the embedded resource XML descriptor
            if (s != null)
                return new SyntaxLanguageDefinitionSerializer().LoadFromStream(s);
            else 
                return SyntaxLanguage.PlainText;
    }
    public static ICodeSnippetFolder CreateDefaultSnippetFolder()
    {
        //List of Java resources, files with *.casnippets extension
        string[] codesn_jdkcontents =
        {
            "BrabeZo.Languages.Java.CodeSnippets.JDK17.casnippets"
        };

        //List of BrabeZo resources, files with *.casnippets extension
        string[] codesn_included =
        {
            "BrabeZo.Languages.Java.CodeSnippets.Expression.casnippets",
            "BrabeZo.Languages.Java.CodeSnippets.Python3.casnippets"
        };

        //Get Code Snippets from embedded resources
        ICodeSnippetFolder java = GetCodeSnippetFolder("Java", codesn_jdkcontents);
        // The Java folder becomes a subfolder of this one, which is the root the caller receives.
        ICodeSnippetFolder brabezo1 = GetCodeSnippetFolder("BrabeZo", codesn_included);
        brabezo1.Folders.Add(java);
        
        //Return a folder populated with each list of snippets
        return brabezo1;
    }
    /// <summary>Sets the image set used by IntelliPrompt lists according to the current theme.</summary>
    public static void ApplyThemeImageSet()
    {
        // Exact string match against the dark theme name; a null theme fails both tests and gets
        // the Classic set.
        if (ThemeManager.CurrentTheme == ThemeName.Dark.ToString())
        {
            // Dark image set for the dark theme
            CommonImageSourceProvider.DefaultImageSet = CommonImageSet.MetroDark;
        }
        else if ((ThemeManager.CurrentTheme != null) && ThemeManager.CurrentTheme.StartsWith(@"Office"))
        {
            // Light image set for Office themes
            CommonImageSourceProvider.DefaultImageSet = CommonImageSet.MetroLight;
        }
        else
        {
            CommonImageSourceProvider.DefaultImageSet = CommonImageSet.Classic;
        }
    }
    /// <summary>Re-registers the highlighting styles when switching between light and dark themes.</summary>
    public static void RefreshThemeHighlighting()
    {
        // On the first call isDarkTheme is still false, so styles are rebuilt only if the theme is
        // already dark.
        bool wasDarkTheme = isDarkTheme;

        // Check if switching to a dark theme
        isDarkTheme = (ThemeManager.CurrentTheme == ThemeName.Dark.ToString());

        // The registry is only rebuilt when the theme flips between dark and non-dark; switching
        // between two light themes changes nothing here.
        if (isDarkTheme != wasDarkTheme)
        {
            // Cleanup any highlighting styles and classification types which are memory managed
            foreach (IClassificationType classificationType in AmbientHighlightingStyleRegistry.Instance.ClassificationTypes.ToArray())
                AmbientHighlightingStyleRegistry.Instance.Unregister(classificationType);

            // Re-register default classification types and built-in highlighting styles
            new DisplayItemClassificationTypeProvider().RegisterAll();

            // Re-register the default highlighting styles
            EditorResources.LoadLanguage("NaturalJava.highlighting.xml");
            EditorResources.LoadLanguage("Highlighting.xml");

            if (isDarkTheme)
            {
                // Load dark theme-specific highlighting styles
                string resourceName = @"BrabeZo.Syntax.Dark.Highlighting.xml";

                // Dark styles are imported after the default styles are re-registered; if this
                // resource is missing, only the defaults remain.
                using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                    if (s != null)
                        AmbientHighlightingStyleRegistry.Instance.ImportHighlightingStyles(s);
            }
        }
    }
}
