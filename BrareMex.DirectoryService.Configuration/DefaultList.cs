/*
 * Shows a node that has no page of its own: a headline with the node's text and image, and one row
 * per child with its name and description. InitList must run once first, because it stores the
 * tree whose image list FillList reads. UpdateList can then bring the page forward and rebuild it
 * for any node.
 */
using System;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration
{
    /// <summary>
    /// Page of the nodes that have no page of their own, such as the root and the sources node.
    /// It lists the children of the selected node with their names and descriptions.
    /// </summary>
    public class DefaultList : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel m_color_panel;
        private System.Windows.Forms.Label m_headline;
        private System.Windows.Forms.PictureBox m_picture;
        private System.Windows.Forms.ListView m_list;
        private System.Windows.Forms.ColumnHeader m_col_name;
        private System.Windows.Forms.ColumnHeader m_col_description;

        /// <summary>
        /// The TreeView associated with this viewer.
        /// </summary>
        private TreeView m_treeview;

        public DefaultList()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Shares the tree's image list, so each row shows the image of its node.
        /// </summary>
        public void InitList(TreeView AssociatedView, TreeNode Parent)
        {
            // Kept for FillList, which reads the headline image from this tree's list. UpdateList
            // before InitList finds no tree here.
            m_treeview = AssociatedView;
            m_list.SmallImageList = AssociatedView.ImageList;
            FillList(Parent);
        }

        /// <summary>
        /// Brings the page to the front with the children of the given node.
        /// </summary>
        public void UpdateList(CfgTreeNode Parent)
        {
            BringToFront();
            FillList(Parent);
        }

        private void FillList(TreeNode Parent)
        {
            m_headline.Text = Parent.Text;
            // When the tree has no image list, or the index is past its end, the picture keeps the
            // previous node's image.
            if (m_treeview.ImageList != null && Parent.ImageIndex < m_treeview.ImageList.Images.Count)
            {
                m_picture.Image = m_treeview.ImageList.Images[Parent.ImageIndex];
            }

            // Rows are rebuilt from scratch on every call, so the selection is lost.
            m_list.Items.Clear();
            // The loop casts every child to CfgTreeNode, so a child of another type throws here.
            foreach (CfgTreeNode node in Parent.Nodes)
            {
                ListViewItem item = new ListViewItem(node.Text, node.ImageIndex);
                item.SubItems.Add(node.Description);
                m_list.Items.Add(item);
            }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultList));
            this.m_list = new System.Windows.Forms.ListView();
            this.m_col_name = new System.Windows.Forms.ColumnHeader();
            this.m_col_description = new System.Windows.Forms.ColumnHeader();
            this.m_color_panel = new System.Windows.Forms.Panel();
            this.m_headline = new System.Windows.Forms.Label();
            this.m_picture = new System.Windows.Forms.PictureBox();
            this.m_color_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picture)).BeginInit();
            this.SuspendLayout();
            // 
            // m_list
            // 
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_name,
            this.m_col_description});
            resources.ApplyResources(this.m_list, "m_list");
            this.m_list.FullRowSelect = true;
            this.m_list.HideSelection = false;
            this.m_list.MultiSelect = false;
            this.m_list.Name = "m_list";
            this.m_list.UseCompatibleStateImageBehavior = false;
            this.m_list.View = System.Windows.Forms.View.Details;
            // 
            // m_col_name
            // 
            resources.ApplyResources(this.m_col_name, "m_col_name");
            // 
            // m_col_description
            // 
            resources.ApplyResources(this.m_col_description, "m_col_description");
            // 
            // m_color_panel
            // 
            this.m_color_panel.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_color_panel, "m_color_panel");
            this.m_color_panel.Controls.Add(this.m_headline);
            this.m_color_panel.Controls.Add(this.m_picture);
            this.m_color_panel.Name = "m_color_panel";
            // 
            // m_headline
            // 
            resources.ApplyResources(this.m_headline, "m_headline");
            this.m_headline.BackColor = System.Drawing.Color.Transparent;
            this.m_headline.Name = "m_headline";
            // 
            // m_picture
            // 
            this.m_picture.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_picture, "m_picture");
            this.m_picture.Name = "m_picture";
            this.m_picture.TabStop = false;
            // 
            // DefaultList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_list);
            this.Controls.Add(this.m_color_panel);
            this.Name = "DefaultList";
            this.m_color_panel.ResumeLayout(false);
            this.m_color_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picture)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
