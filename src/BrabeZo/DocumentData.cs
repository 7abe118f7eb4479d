/*
 * Holds one editor document's path and modified flag for data binding, raising PropertyChanged
 * only when a value really changes. A new path also raises Title, which is derived from it. The
 * three Action properties are hidden from the property grid. An EditorDocumentWindow invokes them
 * with itself after its parse data changes or a search runs.
 */
using System;
using System.ComponentModel;
using System.IO;
using ActiproSoftware.Text.Searching;

namespace BrabeZo {
    /// <summary>
    /// The data of an editor document, shown in the properties grid: its file, modified state and title,
    /// and the notifications that the main window handles.
    /// </summary>
    public class DocumentData : INotifyPropertyChanged {
        private string fileName;
        private bool isModified;

        public event PropertyChangedEventHandler PropertyChanged;

        public string FileName {
            get { return fileName; }
            set {
                if (fileName != value) {
                    fileName = value;
                    OnPropertyChanged(nameof(FileName));
                    // Title depends on FileName, so its listeners must hear of this change too.
                    OnPropertyChanged(nameof(Title));
                }
            }
        }

        public bool IsModified {
            get { return isModified; }
            set {
                if (isModified != value) {
                    isModified = value;
                    OnPropertyChanged(nameof(IsModified));
                }
            }
        }

        public string Title {
            // E.g. C:\work\a.vap gives a.vap; a null FileName gives a null Title.
            get { return Path.GetFileName(FileName); }
        }

        [Browsable(false)]
        public Action<EditorDocumentWindow> NotifyDocumentOutlineUpdated { get; set; }

        [Browsable(false)]
        public Action<EditorDocumentWindow> NotifyErrorListUpdated { get; set; }

        [Browsable(false)]
        public Action<EditorDocumentWindow, ISearchResultSet> NotifySearchAction { get; set; }

        private void OnPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
