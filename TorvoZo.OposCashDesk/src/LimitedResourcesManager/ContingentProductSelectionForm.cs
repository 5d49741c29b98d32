/*
 * Lets the user pick one contingent product for a ticket order item from a tree grouped by each
 * product's hierarchy path. The constructor builds a ContingentNode tree through
 * CreateHierarchyTree and AddContingentProduct, then mirrors it into the TreeView with
 * FillTreeView, using the item's quantity as the contingent each product must cover. OK is enabled
 * only on product nodes carrying a Tag, and the choice is read back through
 * SelectedContingentProduct.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorvoZo.Oss.Orders;
using TorvoZo.Opos.ContingentService;


namespace TorvoZo.OposCashDesk.LimitedResourcesManager;

public partial class ContingentProductSelectionForm : Form
{
    private ContingentProduct selectedProduct;

    public ContingentProductSelectionForm(List<ContingentProduct> contingentProducts, TicketOrderItem ticketOrderItem)
    {
        InitializeComponent();

        // The designer text holds a {0} placeholder, filled here with the product name and the
        // consumer category's display name joined by " - ".
        labelInfo.Text = string.Format(labelInfo.Text, ticketOrderItem.ProductName + " - " + ticketOrderItem.ConsumerCategory.DisplayName);
        buttonOK.Enabled = false;

        treeViewContingentProducts.AfterSelect += TreeViewContingentProducts_AfterSelect;

        // Any exception while building or filling the tree is swallowed, leaving the tree partly
        // or wholly empty and OK disabled.
        try
        {
            ContingentNode contingentNode = CreateHierarchyTree(contingentProducts);
            if (contingentNode.ContingentProducts.Count > 0 || contingentNode.ContingentNodes.Count > 0)
            {
                // The quantity is cast to int, so a fractional quantity is truncated, e.g. 2.5
                // becomes 2.
                FillTreeView(contingentNode, treeViewContingentProducts.Nodes, (int)ticketOrderItem.Quantity.Number);
            }
        }
        catch { }

        listBoxContingentProducts.Visible = false;
    }

    private void TreeViewContingentProducts_AfterSelect(object sender, TreeViewEventArgs e)
    {
        // OK is cleared first so that picking a group node or a grayed product disables it;
        // selectedProduct then keeps the last selectable product.
        buttonOK.Enabled = false;
        if (treeViewContingentProducts.SelectedNode != null)
        {
            ContingentProduct contingentProduct = treeViewContingentProducts.SelectedNode.Tag as ContingentProduct;
            if (contingentProduct != null)
            {
                buttonOK.Enabled = true;
                selectedProduct = contingentProduct;
            }
        }
    }

    private void FillTreeView(ContingentNode contingentNode, TreeNodeCollection nodes, int contingentNeeded)
    {
        foreach (ContingentProduct contingentProduct in contingentNode.ContingentProducts)
        {
            TreeNode node = new TreeNode(contingentProduct.Name + " - " + contingentProduct.Description + " (" + contingentProduct.Contingent + ")");
            // Only products covering the whole quantity get a Tag and so become selectable; e.g.
            // with 3 needed, a product shown as (2) is grayed and has no Tag.
            if (contingentProduct.Contingent >= contingentNeeded)
            {
                node.Tag = contingentProduct;
            }
            else
            {
                node.ForeColor = Color.DarkGray;
            }
            nodes.Add(node);
        }

        // At every level products are added before group nodes, and each group recurses with the
        // same needed amount.
        foreach (string key in contingentNode.ContingentNodes.Keys)
        {
            TreeNode node = new TreeNode(key);
            node.ExpandAll();
            nodes.Add(node);
            FillTreeView(contingentNode.ContingentNodes[key], node.Nodes, contingentNeeded);
        }
    }

    private ContingentNode CreateHierarchyTree(List<ContingentProduct> contingentProducts)
    {
        ContingentNode contingentNode = new ContingentNode();

        foreach (ContingentProduct contingentProduct in contingentProducts)
        {
            AddContingentProduct(contingentProduct, contingentNode, 0);
        }

        return contingentNode;
    }

    /// <summary>
    /// Walks the product's Hierarchy array one segment per level, creating child nodes as needed,
    /// and stores the product where its path ends; e.g. Hierarchy {"A","B"} puts it in root, A, B,
    /// while a null or empty Hierarchy keeps it at the current node.
    /// </summary>
    private void AddContingentProduct(ContingentProduct contingentProduct, ContingentNode contingentNode, int hierarchyLevel)
    {
        if (contingentProduct.Hierarchy == null)
        {
            contingentNode.ContingentProducts.Add(contingentProduct);
            return;
        }
        if (contingentProduct.Hierarchy.Length <= hierarchyLevel)
        {
            contingentNode.ContingentProducts.Add(contingentProduct);
            return;
        }

        if (!contingentNode.ContingentNodes.ContainsKey(contingentProduct.Hierarchy[hierarchyLevel]))
        {
            ContingentNode newContingentNode = new ContingentNode();
            contingentNode.ContingentNodes.Add(contingentProduct.Hierarchy[hierarchyLevel], newContingentNode);
            AddContingentProduct(contingentProduct, newContingentNode, ++hierarchyLevel);
        }
        else
        {
            AddContingentProduct(contingentProduct, contingentNode.ContingentNodes[contingentProduct.Hierarchy[hierarchyLevel]], ++hierarchyLevel);
        }
    }

    public ContingentProduct SelectedContingentProduct { get { return selectedProduct; } }

    /// <summary>
    /// One level of the grouping: products placed directly at this level plus child groups keyed by
    /// hierarchy segment.
    /// </summary>
    private class ContingentNode
    {
        public List<ContingentProduct> ContingentProducts { get; }
        public Dictionary<string, ContingentNode> ContingentNodes { get; }

        public ContingentNode()
        {
            ContingentProducts = new List<ContingentProduct>();
            ContingentNodes = new Dictionary<string, ContingentNode>();
        }
    }
}
