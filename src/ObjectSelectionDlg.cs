namespace CivilProt
{
    public partial class ObjectSelectionDlg : System.Windows.Forms.Form
    {
        private int municipalityId;
        private int classId;
        private int objectId;

        /// <summary>
        /// Picks an object of the municipality (-1 = all). The object given (if any) is
        /// preselected together with its class; otherwise classId is selected.
        /// </summary>
        public ObjectSelectionDlg(int municipalityId, int classId, int selectObjectId)
        {
            InitializeComponent();
            Utils.InitDialog(this);
            this.municipalityId = municipalityId;
            this.classId = classId;
            this.objectId = selectObjectId;
            if (objectId >= 0)
            {
                t_civil_protection_objects obj = new t_civil_protection_objects();
                if (obj.Load(objectId))
                {
                    this.classId = obj.Cpo_cpc_id;
                }
            }
            // The tree is built before its window exists: on a shown tree Mono's ExpandAll moves
            // the selection to the last node.
            treeClasses.SetEnableForObjectsMode();
            treeClasses.Init(this.classId);
        }

        /// <summary>
        /// Rebuilds the tree with or without the classes of child objects.
        /// </summary>
        public void ShowChilds(bool show)
        {
            treeClasses.ShowChilds(show);
            treeClasses.Init(classId);
        }

        public int ObjectId
        {
            get { return objectId; }
        }

        private void ObjectSelectionDlg_Load(object sender, System.EventArgs e)
        {
            UpdateGrid();
            treeClasses.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(treeClasses_AfterSelect);
        }

        private void treeClasses_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            UpdateGrid();
        }

        // Shows the objects of the selected class, with the given object as current row.
        private void UpdateGrid()
        {
            gridObjects.SetViewState(municipalityId, treeClasses.GetClass(), objectId);
            gridObjects.SetTableBounds(new System.Drawing.Rectangle(
                treeClasses.Right + Utils.GetCtrlIndent(),
                treeClasses.Top,
                buttonCancel.Right - treeClasses.Right - Utils.GetCtrlIndent(),
                treeClasses.Height));
        }

        // The grid shows the current row by its highlight
        private void gridObjects_CurrentCellChanged(object sender, System.EventArgs e)
        {
            gridObjects.SetHighlightRow(gridObjects.CurrentRow);
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // OK takes the current row; an empty grid has no row with an id.
            if (gridObjects.CurrentRow == null || gridObjects.CurrentRow.Tag == null)
            {
                Utils.ErrorBox(this, sys_outputs.GetStr("NoObjectSelected"), null);
                return;
            }
            // Only an object of a container class can hold others.
            if (!sys_civil_protection_classes.IsContainer(treeClasses.GetClass()))
            {
                Utils.ErrorBox(this, sys_outputs.GetStr("NoContainerSelected"), null);
                return;
            }
            objectId = (int)gridObjects.CurrentRow.Tag;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
