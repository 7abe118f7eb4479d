// Stand-in for Actipro SyntaxEditor 17.2: EditorSearchView, here a plain find/replace panel (Find All, Replace All) over its SyntaxEditor.
using System.Windows.Controls;
using ActiproSoftware.Text.Searching;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Primitives
{
    public class EditorSearchView : ContentControl
    {
        private readonly TextBox findBox = new TextBox(), replaceBox = new TextBox();
        private EditorSearchOptions searchOptions = new EditorSearchOptions();

        /// <summary>
        /// Only two boxes and the Find All and Replace All buttons are built; Actipro's search view
        /// also offers Find Next, Replace and options such as match case.
        /// </summary>
        public EditorSearchView()
        {
            var panel = new StackPanel();
            panel.Children.Add(new Label { Content = "Find what:" });
            panel.Children.Add(findBox);
            panel.Children.Add(new Label { Content = "Replace with:" });
            panel.Children.Add(replaceBox);
            panel.Children.Add(CreateButton("Find All", false));
            panel.Children.Add(CreateButton("Replace All", true));
            Content = panel;
        }

        public SyntaxEditor SyntaxEditor { get; set; }

        public EditorSearchOptions SearchOptions
        {
            get => searchOptions;
            set
            {
                searchOptions = value;
                findBox.Text = value.FindText;
            }
        }

        private Button CreateButton(string text, bool replace)
        {
            var button = new Button { Content = text };
            button.Click += (sender, e) => Search(replace);
            return button;
        }

        private void Search(bool replace)
        {
            searchOptions.FindText = findBox.Text;
            searchOptions.ReplaceText = replaceBox.Text;
            if (SyntaxEditor == null || string.IsNullOrEmpty(searchOptions.FindText))
                return;
            var snapshot = SyntaxEditor.Document.CurrentSnapshot;
            SyntaxEditor.OnViewSearch(replace ? SearchResultSet.ReplaceAll(snapshot, searchOptions) : SearchResultSet.FindAll(snapshot, searchOptions));
        }
    }
}
