namespace BrabeZo.GridsCommon {
    /// <summary>
    /// The tree node model that FileTreeNode derives from.
    /// </summary>
    public class ThreeStateCheckableTreeNodeModel : TreeNodeModel {
    }
}
