/*
 * Shows the enabled civil protection classes as a colored tree that follows their parent links,
 * and lets the caller read the chosen class id. Init loads the classes and builds an in-memory
 * Node tree sorted by menu order. It then turns that tree into TreeNodes whose Tag is the class
 * id, each with its own icon or the default one. UpdateColors marks a node active when its class
 * is linked to the current function, or in object mode when objects of that class exist, and also
 * when any descendant is active. Selected nodes are drawn by hand so that active and inactive ones
 * stay distinct.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace CivilProt
{
    class ClassTreeControl : TreeView
    {
        // ImageList used to show per-class icons.
        ImageList imageList = new ImageList();
        // Function Id used by function list (-1 by default).
        int functionId = -1;
        // Whether classes of child objects are shown.
        bool showChilds = true;
        // What to highlight.
        Color clrActive, clrInactive;
        /// <summary>
        /// Once SetEnableForObjectsMode sets this, activity is judged by object counts instead of
        /// by function links; nothing resets it.
        /// </summary>
        bool enableForObjects = false;
        /// <summary>
        /// Maps a class id to the number of objects of that class; the first InitTree that finds it
        /// empty fills it, and it is then kept.
        /// </summary>
        Dictionary<int, int> objectCount = new Dictionary<int, int>();

        public ClassTreeControl()
        {
            this.ImageList = this.imageList;
            // OwnerDrawText makes the control raise DrawNode for each node's text, which
            // TreeView_DrawNode handles.
            this.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.DrawNode += TreeView_DrawNode;
        }

        // Build class tree for selection
        public void Init(int selectClassId)
        {
            InitTree(selectClassId);
        }

        public void ShowChilds(bool show)
        {
            // This takes effect only at the next Init, because the tree is not rebuilt here.
            this.showChilds = show;
        }

        // Change active (colored) classes and assume certain function
        public void SetFunction(int functionId)
        {
            this.functionId = functionId;
            // Recolors the existing nodes without rebuilding them; a negative id makes every node
            // active unless object mode is on.
            UpdateColors();
        }
        
        // Get current selection
        public int GetClass()
        {
            if (this.SelectedNode == null)
                return -1;
            // Tag holds the class id set in AddTreeNode; -1 means nothing is selected.
            return (int)this.SelectedNode.Tag;
        }

        // Returns a list of all classes which are in the tree (in no particular order)
        public int[] GetClassList()
        {
            // AddTreeNode fills classList in pre-order, so the list exists only after Init has
            // run.
            return classList.ToArray();
        }

        public void SetEnableForObjectsMode()
        {
            enableForObjects = true;
        }

        public bool IsNodeActive(TreeNode node)
        {
            // This relies on the colors UpdateColors sets, so the answer only means something
            // after it has run.
            return node.ForeColor == clrActive;
        }

        class Node : IComparable
        {
            public int id;
            public string name;
            public Icon icon;
            public int order; // for sorting
            public List<Node> childs = new List<Node>();
            public int CompareTo(Object obj)
            {
                // Sorting uses menu order alone, and obj must be a Node.
                return order.CompareTo((obj as Node).order);
            }
        }

        List<int> classList;

        private void InitTree(int selectClassId)
        {
            Node root = new Node();
            Dictionary<int, Node> dictNodes = new Dictionary<int, Node>();

            classList = new List<int>();

            // One grouped count query per class, run only while the cache is empty.
            if (objectCount.Count == 0)
            {
                t_civil_protection_objects cpo = new t_civil_protection_objects();
                cpo.Query.AddResultColumn("cpo_cpc_id");
                cpo.Query.AddGroupBy("cpo_cpc_id");
                cpo.Query.CountAll = true;
                cpo.Query.CountAllAlias = "count";
                if (cpo.Query.Load())
                {
                    do
                    {
                        objectCount.Add(cpo.Cpo_cpc_id, (int)cpo.GetColumn("count"));
                    } while (cpo.MoveNext());
                }
            }

            sys_civil_protection_classes query = new sys_civil_protection_classes();
            query.Where.Cpc_enabled.Value = true;
            if (query.Query.Load())
            {
                do
                {
                    // With showChilds off, classes flagged as child objects are left out of the
                    // tree.
                    if (showChilds || !query.Cpc_child_object)
                    {
                        Node newNode = new Node();
                        int id = query.Cpc_key;
                        int parentId = query.Cpc_parent_id;
                        if (parentId == 0)
                        {
                            root.childs.Add(newNode);
                        }
                        else
                        {
                            Node parentNode;
                            // A parent must come earlier in the query result and must not have
                            // been skipped, otherwise building stops with this exception; a
                            // duplicate class id makes dictNodes.Add throw.
                            if (!dictNodes.TryGetValue(parentId, out parentNode))
                                throw new Exception("Unknown parentId=" + parentId + " in object key=" + id);
                            parentNode.childs.Add(newNode);
                        }
                        dictNodes.Add(id, newNode);
                        newNode.id = id;
                        newNode.name = query.s_Cpc_name;
                        newNode.order = query.Cpc_menu_order;
                        try
                        {
                            // A missing or unreadable icon file leaves icon null, and the node
                            // then gets no image index of its own.
                            newNode.icon = new System.Drawing.Icon(Utils.GetResourceDir() + "menu_" + id + ".ico");
                        }
                        catch
                        {
                        }
                    }
                } while (query.MoveNext());
            }

            // Prepare for adding new nodes
            this.Nodes.Clear();
            // The default icon is added first, so it is image 0 and per-class icons start at 1.
            imageList.Images.Clear();

            string fileName = Utils.GetResourceDir() + "menu_default.ico";
            System.Drawing.Icon icon;
            try
            {
                icon = new System.Drawing.Icon(fileName);
                // The image list keeps its own copy
                imageList.Images.Add(icon);
                icon.Dispose();
            }
            catch
            {
                // Unlike a per-class icon, a missing default icon stops the build.
                throw new Exception("Unable to load default icon from " + fileName);
            }

            this.BeginUpdate();
            root.childs.Sort();
            foreach (Node node in root.childs)
                AddTreeNode(this.Nodes, node, selectClassId);
            // Coloring reads each node's Tag, so it runs only after all nodes exist.
            UpdateColors();
            this.ExpandAll();
            this.EndUpdate();
            // If selectClassId matched no node, the first root node is selected instead.
            if (this.SelectedNode == null && this.Nodes.Count > 0)
                this.SelectedNode = this.Nodes[0];
        }

        private void UpdateColors()
        {
            Dictionary<int, object> activeClasses = GetActiveClasses();
            // The colors are read from configuration on every call, so a config change shows at
            // the next recolor.
            clrActive = sys_config.GetActiveClassColor();
            clrInactive = sys_config.GetInactiveClassColor();
            foreach (TreeNode node in this.Nodes)
                UpdateColors(node, activeClasses);
        }

        // Returns true if this node or one of its children is active
        private bool UpdateColors(TreeNode node, Dictionary<int, object> activeClasses)
        {
            bool isActive = false;
            // Children are colored first, so a parent turns active because of any active
            // descendant. Example: the function supports only class 7 under parent 3; nodes 3 and
            // 7 get the active color and a sibling 8 the inactive one.
            foreach (TreeNode childNode in node.Nodes)
            {
                if (UpdateColors(childNode, activeClasses))
                    isActive = true;
            }
            bool isActiveCur = false;
            if (enableForObjects)
            {
                // Enable if there are objects
                int count = 0;
                // A class with no entry in objectCount keeps count 0, so it is not active on its
                // own.
                objectCount.TryGetValue((int)node.Tag, out count);
                if (count > 0)
                    isActiveCur = true;
            }
            else
            {
                // Enable if function supports it
                if (functionId < 0 || activeClasses.ContainsKey((int)node.Tag))
                    isActiveCur = true;
            }
            if (isActiveCur || isActive)
            {
                node.ForeColor = clrActive;
                isActive = true;
            }
            else
            {
                node.ForeColor = clrInactive;
            }
            return isActive;
        }
        
        private void AddTreeNode(TreeNodeCollection parentTreeNode, Node cur, int selectClassId)
        {
            classList.Add(cur.id);

            TreeNode newTreeNode = parentTreeNode.Add(cur.name);
            if (cur.id == selectClassId)
                this.SelectedNode = newTreeNode;
            newTreeNode.Tag = cur.id;

            if (cur.icon != null)
            {
                // Example: after the default icon (0) and one earlier class icon (1), this icon
                // becomes image 2, which is Count - 1.
                imageList.Images.Add(cur.icon);
                cur.icon.Dispose();
                // Set the images after Icons.Add, otherwise index is off by 1
                newTreeNode.ImageIndex = imageList.Images.Count - 1;
                newTreeNode.SelectedImageIndex = imageList.Images.Count - 1;
            }

            // Children are sorted by menu order at each level before the recursion.
            cur.childs.Sort();
            foreach (Node node in cur.childs)
                AddTreeNode(newTreeNode.Nodes, node, selectClassId);
        }

        // Return classes as dictionary (each key has a null value)
        private Dictionary<int, object> GetActiveClasses()
        {
            Dictionary<int, object> dict = new Dictionary<int, object>();

            j_classes_functions query = new j_classes_functions();
            // Each row links the current function to one class; a class listed twice would make
            // dict.Add throw.
            query.Where.Jcf_spf_id.Value = functionId;
            if (query.Query.Load())
            {
                do
                {
                    dict.Add(query.Jcf_cpc_id, null);
                } while (query.MoveNext());
            }
            return dict;
        }

        private void TreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Only the selected node is drawn by hand; all other nodes use default drawing.
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                // Draw the background and node text for a selected node.

                Color clrBackround, clrText;
                bool isActive = e.Node.ForeColor == clrActive;
                // When focused, the background is the system highlight, with highlight text for
                // active nodes and light gray for inactive ones. When unfocused, the background is
                // light gray, with black text for active nodes and white for inactive ones.
                if (this.Focused)
                {
                    clrBackround = Color.FromKnownColor(KnownColor.Highlight);

                    if (isActive)
                        clrText = Color.FromKnownColor(KnownColor.HighlightText);
                    else
                        clrText = Color.LightGray;
                }
                else
                {
                    clrBackround = Color.LightGray;
                    if (isActive)
                        clrText = Color.Black;
                    else
                        clrText = Color.White;
                }

                // Draw the background of the selected node. 
                using (SolidBrush brush = new SolidBrush(clrBackround))
                    e.Graphics.FillRectangle(brush, e.Bounds);

                // Draw the node text.
                Font font = e.Node.NodeFont;
                if (font == null)
                    font = ((TreeView)sender).Font;
                // The text is centered on one line within e.Bounds; with OwnerDrawText the control
                // still draws the node image itself.
                TextRenderer.DrawText(e.Graphics, e.Node.Text, font,
                    e.Bounds, clrText, TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
            }
            else
            {
                // nothing special
                e.DrawDefault = true;
            }
        }
    }
}
