/*
 * A bindable tree node: each settable property goes through SetProperty, which stores the value
 * and raises PropertyChanged only when object.Equals finds it different. Children is one fixed
 * collection that reports its own additions and removals, so it never raises PropertyChanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;

namespace BrabeZo.GridsCommon {
    /// <summary>
    /// A tree node that a TreeListBox shows: name, image, children, expansion and loading state.
    /// </summary>
    public class TreeNodeModel : INotifyPropertyChanged {
        private string name;
        private bool isExpanded;
        private bool isLoading;
        private ImageSource imageSource;

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<TreeNodeModel> Children { get; } = new ObservableCollection<TreeNodeModel>();

        public string Name {
            get { return name; }
            set { SetProperty(ref name, value, nameof(Name)); }
        }

        public bool IsExpanded {
            get { return isExpanded; }
            set { SetProperty(ref isExpanded, value, nameof(IsExpanded)); }
        }

        public bool IsLoading {
            get { return isLoading; }
            set { SetProperty(ref isLoading, value, nameof(IsLoading)); }
        }

        public ImageSource ImageSource {
            get { return imageSource; }
            set { SetProperty(ref imageSource, value, nameof(ImageSource)); }
        }

        /// <summary>
        /// Every setter ends here, so an override sees each real change once.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
            PropertyChanged?.Invoke(this, e);
        }

        private void SetProperty<T>(ref T field, T value, string propertyName) {
            // Static Equals copes with null: setting null over null raises nothing, while null
            // over a value raises.
            if (!Equals(field, value)) {
                field = value;
                OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
