using System;

namespace CivilProt {
    /// <summary>
    /// Grid of civil protection objects filtered by the current municipality and object class.
    /// </summary>
    class ObjectDataGridView : WideDataGridView {
        private int municipalityId = -1;
        private int classId= -1;

        public ObjectDataGridView()
            : base() {
            this.BackColor = Utils.GetAppBackColor();
        }

        #region methods 

        /// <summary>
        /// Initializes data grid view based on current municipality and object class
        /// </summary>
        /// <param name="municipalityId">Municipality Id</param>
        /// <param name="classId">Object Class Id</param>
        public void SetViewState(int municipalityId, int classId, int selectObjectId) {
            this.municipalityId = municipalityId;
            this.classId = classId;
            Rows.Clear();
            Columns.Clear();
            // Hidden before the class check, so a class id below zero leaves an empty, invisible
            // grid.
            this.Visible = false;

            // hide datagrid when no class selected
            if (classId < 0) 
                return;
            this.Visible = true;
            // load objects
            SetWaitMode(true);
            // Forces a repaint so the wait state shows before the load blocks the UI thread.
            this.Update();
            LoadObjects(-1, selectObjectId);
            SetWaitMode(false);
        }

        /// <summary>
        /// Loads municipality objects of specified class into data grid view. 
        /// </summary>
        /// <param name="objectId">Optional parameter; if >=0 more obects loaded starting from specified; </param>
        public void LoadObjects(int objectId, int selectObjectId ) {
            using (WaitCursor wc = new WaitCursor(this)) {
                // get objects first
                t_civil_protection_objects objects = new t_civil_protection_objects();
                objects.LoadWithDetails(municipalityId, classId, objectId);

                // determine columns & load them into Grid
                String colNames = sys_civil_protection_classes.GetDisplayColumns(classId);
                // An empty per-class setting falls back to the global default columns, which are
                // space-separated names.
                if (colNames.Length == 0)
                    colNames = sys_config.GetDefaultDisplayColumns();
                String[] cols = colNames.ToLower().Split(' ');
                for (int i = 0; i < cols.Length; i++) {
                    // Every column ending in "_location_id" is shown as the container column
                    // instead.
                    if (cols[i].EndsWith("_location_id"))
                        cols[i] = t_civil_protection_objects.GetContainerColumnName();
                }

                AddRows(objects, cols, "cpo_key", selectObjectId);
            }
        }

        #endregion
    }
}
