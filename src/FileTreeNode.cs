/*
 * A checkable tree node for a file or folder that keeps its icon in step with its state. The icon
 * is recomputed on construction, whenever IsFile is set, and whenever an IsExpanded change is
 * reported.
 */
using System;

public sealed partial class FileTreeNode : BrabeZo.GridsCommon.ThreeStateCheckableTreeNodeModel {
    private string _mPath;
    private bool _mIsFile;
    public FileTreeNode() {
        initializeImage();
    }
    /// <summary>
    /// The file icon overrides the folder choice, so a node with IsFile true shows the file icon
    /// whether or not it is expanded.
    /// </summary>
    void initializeImage() {
        Uri resourceLocater = new Uri( IsExpanded ? "/BrabeZo;component/Resources/folder-expanded.png" : "/BrabeZo;component/Resources/folder.png", UriKind.Relative);

        if (IsFile == true)
        {
            resourceLocater = new Uri("/BrabeZo;component/Resources/file_icon.png", UriKind.Relative);
        }

        ImageSource = new System.Windows.Media.Imaging.BitmapImage(resourceLocater);
    }
    protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e) {
        base.OnPropertyChanged(e);

        // if the isexpanded is updated, reinitialize the image appropriately
        if (e != null && e.PropertyName == "IsExpanded") {
            initializeImage();
        }
    }

    #region Properties
    public string Path {
        get { return _mPath; }
        // Setting Path raises no change notification and leaves the icon as it is.
        set {_mPath = value;}
    }
    public bool IsFile {
        get { return _mIsFile; }
        set {_mIsFile = value; initializeImage();}
    }
    #endregion
}
