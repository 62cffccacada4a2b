/*
 * Turns a NamedNode<AddInPanel> tree into WinForms TreeNodes. Along the way it records a
 * node-to-panel map and a flat controller list in depth-first pre-order. It then builds a
 * TreeMenuAddInForm sized to PanelSize, creates the TreeMenuAddIn around it and links the two both
 * ways. The controller list is what AbstractAddIn later gives contexts to and closes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Dorveren.VisualStudio.Addin.Framework;
using System.Drawing;

namespace Dorveren.VisualStudio.Addin.Framework
{
    public class TreeMenuAddInFactory : AddInFactory
    {
        /// <summary>
        /// 480x300 matches the designer size of panelContainer.
        /// </summary>
        private static readonly Size DefaultPanelSize = new Size(480, 300);

        private Size panelSize;

        public TreeMenuAddInFactory() {
            PanelSize = DefaultPanelSize;
        }

        public IAddIn createAddIn(string title, List<NamedNode<AddInPanel>> namedPanelRootNodes, ContextFactory contextFactory, StoreFactory storeFactory) {
            // Keyed by TreeNode instance, so two nodes with the same name still map to separate
            // panels.
            Dictionary<TreeNode, AddInPanel> panelMap = new Dictionary<TreeNode, AddInPanel>();
            List<Controller> controllers = new List<Controller>();
            List<TreeNode> rootNodes = new List<TreeNode>();
            TreeNode child;
            // Example: roots A (child B) and C produce controllers [A, B, C].
            foreach (NamedNode<AddInPanel> node in namedPanelRootNodes) {
                child = createTreeNode(node, panelMap, controllers);
                addChildren(child, node.Children, panelMap, controllers);
                rootNodes.Add(child);
            }
            TreeMenuAddInForm form = new TreeMenuAddInForm(rootNodes, panelMap);
            form.Text = title;

            // Compute window size according to the panel
            form.SetPanelSize(PanelSize);


            // The factory's own controller list is passed on, so Show and Close reach every
            // panel's controller.
            TreeMenuAddIn addIn = new TreeMenuAddIn(form, contextFactory, controllers, storeFactory);
            // Back-reference used by the Close button to call addIn.Close after the form closes.
            form.AddIn = addIn;

            return addIn;
        }

        private void addChildren(TreeNode parentNode, List<NamedNode<AddInPanel>> children, Dictionary<TreeNode, AddInPanel> panelMap, List<Controller> controllers){
            // NamedNode.Children never returns null, so this check only guards other callers.
            if (children != null) {
                foreach (NamedNode<AddInPanel> child in children) {
                    TreeNode childNode = createTreeNode(child, panelMap, controllers);
                    parentNode.Nodes.Add(childNode);
                    addChildren(childNode, child.Children, panelMap, controllers);
                }
            }
        }

        private TreeNode createTreeNode(NamedNode<AddInPanel> namedPanelNode, Dictionary<TreeNode, AddInPanel> panelMap, List<Controller> controllers)
        {
            TreeNode result = new TreeNode(namedPanelNode.Name);
            // Each TreeNode is new, so Add can't collide; the same AddInPanel at two nodes puts
            // its controller in the list twice.
            panelMap.Add(result, namedPanelNode.Value);
            controllers.Add(namedPanelNode.Value.Controller);
            return result;
        }

        /// <summary>
        /// Must be set before createAddIn to affect the form it builds.
        /// </summary>
        public Size PanelSize
        {
            get { return panelSize; }
            set { panelSize = value; }
        }
    }
}
