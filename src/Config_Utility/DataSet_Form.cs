/*
 * Lets the user build named data sets by choosing data objects from a table gathered across all
 * tab pages of a shared TabControl. Each data set is a DataGridView kept in a list that the caller
 * passes in, so grids added or removed here change the caller's list directly. On load, the form
 * fills a read-only source table from the tab grids and shows any existing data-set grids. Add
 * Data appends the selected object to the grid picked in the combo box and gives the new row its
 * own daName drop-down, based on the object's class from Get_ObjectType. The public TOML entry
 * point builds the same kind of row from parameters instead of the UI. Finish drops empty data
 * sets before closing. The combo box items and the grid list must stay in step index for index,
 * because every handler looks up the grid by the combo's SelectedIndex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace Config_Utility
{
    public class DataSet_Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Source list of selectable data objects, with four string columns added in Load and bound
        /// to dataGridView1. It is rebuilt only on load.
        /// </summary>
        public DataTable DataSet_Table = new DataTable();
        /// <summary>
        /// Shared with the caller: the same list object is mutated by New, Delete and Finish. Index
        /// i matches item i of CB_DataSet.
        /// </summary>
        public List<DataGridView> DataSet_View;
        /// <summary>
        /// Logic-node table. It is searched by concatenating its Prefix, LN_Name and Instance
        /// columns to match a logic-node label such as "MMXU1".
        /// </summary>
        public DataTable LN_table2;
        /// <summary>
        /// Report table whose "datSet" column names the data sets in use. A data set named there
        /// cannot be deleted.
        /// </summary>
        public DataTable Report_Table2;
        public int PageNumber;
        /// <summary>
        /// Each tab page's first control is expected to be a DataGridView with DOType, DOName,
        /// DOUnit and sub columns. Both Load and the TOML path cast Controls[0] without checking.
        /// </summary>
        private TabControl tabControl2;
        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridView1;
        public ComboBox CB_DataSet;
        private System.Windows.Forms.Button BTN_NewDataSet;
        private System.Windows.Forms.Button BTN_AddData;
        private System.Windows.Forms.Button BTN_DeleteData;
        private DataGridView SampleDGV;
        private System.Windows.Forms.Button BTN_DelDataSet;
        private GroupBox GB_DataSet;
        private GroupBox GB_DataObject;
        private Button BTN_Finish;
        public TextBox TB_DataSetName;
        

        /// <summary>
        /// Only stores the references it is given. The tables and grids are read when Load runs,
        /// not here.
        /// </summary>
        public DataSet_Form(TabControl tab, DataTable table, List<DataGridView> DataSet, DataTable Report_Table)
        {
            InitializeComponent();
            LN_table2 = table;
            this.tabControl2 = tab;
            this.DataSet_View = DataSet;
            this.Report_Table2 = Report_Table;
        }
        /// <summary>
        /// Builds the source table from every row of every tab grid, binds it to dataGridView1, and
        /// then takes over the existing data-set grids.
        /// </summary>
        private void DataSet_Form_Load(object sender, EventArgs e)
        {
            // The column names here are the keys that BTN_AddData_Click reads back from the
            // selected row. Renaming them means changing both places.
            DataSet_Table.Columns.Add("Logic Node", typeof(string));
            DataSet_Table.Columns.Add("Data Object", typeof(string));
            DataSet_Table.Columns.Add("Data Object Name", typeof(string));
            DataSet_Table.Columns.Add("Unit", typeof(string));
            for (int i = 0; i < tabControl2.TabPages.Count; i++)
            {
                // The tab page's Text becomes the "Logic Node" value, which BTN_AddData_Click
                // later matches against Prefix+LN_Name+Instance in LN_table2.
                DataGridView objectGrid = (DataGridView)tabControl2.TabPages[i].Controls[0];
                for (int j = 0; j < objectGrid.RowCount; j++)
                {
                    // Reads DOType and sub through Value.ToString(), so each tab-grid row is
                    // assumed to have non-null values in those cells.
                    string Type = Get_ObjectType(objectGrid.Rows[j].Cells["DOType"].Value.ToString());
                    if (Type == "WYE" || Type == "DEL")
                    {
                        // For three-phase objects, only the phsA.mag (WYE) or phsAB.mag (DEL)
                        // attribute row is listed. The other phase and attribute rows of the same
                        // object are skipped.
                        if (objectGrid.Rows[j].Cells["sub"].Value.ToString() == "phsA.mag" ||
                            objectGrid.Rows[j].Cells["sub"].Value.ToString() == "phsAB.mag")
                        {
                            DataRow row = DataSet_Table.NewRow();
                            row["Logic Node"] = tabControl2.TabPages[i].Text;
                            row["Data Object"] = objectGrid.Rows[j].Cells["DOType"].Value;
                            row["Data Object Name"] = objectGrid.Rows[j].Cells["DOName"].Value;
                            row["Unit"] = objectGrid.Rows[j].Cells["DOUnit"].Value;
                            DataSet_Table.Rows.Add(row);
                        }
                    }
                    else if (Type == "DPC" || Type == "BCR" || Type == "SEQ")
                    {
                        // DPC, BCR and SEQ objects are listed only through their stVal, actVal or
                        // seqT row. Other attribute rows for them are skipped.
                        if (objectGrid.Rows[j].Cells["sub"].Value.ToString() == "stVal" ||
                            objectGrid.Rows[j].Cells["sub"].Value.ToString() == "actVal" ||
                            objectGrid.Rows[j].Cells["sub"].Value.ToString() == "seqT")
                        {
                            DataRow row = DataSet_Table.NewRow();
                            row["Logic Node"] = tabControl2.TabPages[i].Text;
                            row["Data Object"] = objectGrid.Rows[j].Cells["DOType"].Value;
                            row["Data Object Name"] = objectGrid.Rows[j].Cells["DOName"].Value;
                            row["Unit"] = objectGrid.Rows[j].Cells["DOUnit"].Value;
                            DataSet_Table.Rows.Add(row);
                        }
                    }
                    else
                    {
                        // Every other class, including names that Get_ObjectType maps to "ERR", is
                        // listed once for every grid row, whatever its sub value.
                        DataRow row = DataSet_Table.NewRow();
                        row["Logic Node"] = tabControl2.TabPages[i].Text;
                        row["Data Object"] = objectGrid.Rows[j].Cells["DOType"].Value;
                        row["Data Object Name"] = objectGrid.Rows[j].Cells["DOName"].Value;
                        row["Unit"] = objectGrid.Rows[j].Cells["DOUnit"].Value;
                        DataSet_Table.Rows.Add(row);
                    }
                }
            }

            // Columns exist only after binding, so the ReadOnly flags must be set after DataSource
            // is assigned.
            dataGridView1.DataSource = DataSet_Table;
            dataGridView1.Columns["Logic Node"].ReadOnly = true;
            dataGridView1.Columns["Data Object"].ReadOnly = true;
            dataGridView1.Columns["Data Object Name"].ReadOnly = true;
            dataGridView1.Columns["Unit"].ReadOnly = true;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Each existing grid is placed on this form. Setting SelectedIndex on each pass fires
            // CB_DataSet_SelectedIndexChanged, which leaves only the most recently added grid
            // visible.
            foreach (DataGridView dgv in DataSet_View)
            {
                this.Controls.Add(dgv);
                CB_DataSet.Items.Add(dgv.Name);
                CB_DataSet.SelectedIndex = CB_DataSet.FindStringExact(dgv.Name);
                // Any existing grid hides the empty placeholder grid that sits at the same
                // location.
                SampleDGV.Visible = false;
            }
            // When data sets already exist, object editing is enabled and the first set is shown.
            // This overrides the selection left by the loop.
            if(DataSet_View.Count > 0)
            {
                GB_DataObject.Enabled = true;
                CB_DataSet.SelectedIndex = 0;
            }            
        }
        /// <summary>
        /// Maps a data-object name to a class code, for example "PhV" to "WYE", "PPV" to "DEL" and
        /// "TotWh" to "BCR". Any name not listed returns "ERR". The result decides which rows Load
        /// lists, the fc value ("ST" or "MX") and the daName choices.
        /// </summary>
        private string Get_ObjectType(string ObjectName)
        {
            string ObjectType;
            switch (ObjectName)
            {
                case "PhV":
                case "A":
                case "W":
                case "Var":
                case "VA":
                case "PF":
                case "HKf":
                case "ThdA":
                case "ThdOddA":
                case "ThdEvnA":
                case "ThdPhV":
                case "ThdOddPhV":
                case "HCfA":
                    ObjectType = "WYE";
                    break;
                case "AnIn":
                case "Hz":
                case "TotW":
                case "TotVAr":
                case "TotVA":
                case "TotPF":
                    ObjectType = "MV";
                    break;
                case "Pos":
                case "DPCSO":
                    ObjectType = "DPC";
                    break;
                case "Ind":
                case "Loc":
                    ObjectType = "SPS";
                    break; 
                case "IntIn":
                case "OpCnt":
                    ObjectType = "INS";
                    break;
                case "AnOut":
                    ObjectType = "APC";
                    break;
                case "SPCSO":
                case "BlkOpn":
                case "BlkCls":
                    ObjectType = "SPC";
                    break;
                case "ISCSO":
                    ObjectType = "INC";
                    break;
                case "PPV":
                case "ThdPPV":
                case "ThdOddPPV":
                case "ThdEvnPPV":
                    ObjectType = "DEL";
                    break;
                case "SeqA":
                case "SeqV":
                    ObjectType = "SEQ";
                    break;
                case "SwTyp":
                    ObjectType = "ENS";
                    break;
                case "TotVAh":
                case "TotWh":
                case "TotVArh":
                case "SupWh":
                case "SupVArh":
                case "DmdWh":
                case "DmdVArh":
                    ObjectType = "BCR";
                    break;
                default:
                    ObjectType = "ERR";
                    break;
            }
            return ObjectType;
        }

        /// <summary>
        /// Creates an empty data-set grid, adds it to the shared list and the combo box, and
        /// selects it.
        /// </summary>
        public void BTN_NewDataSet_Click(object sender, EventArgs e)
        {
            // Returns silently once the list holds more than ten grids, so this button stops
            // adding at eleven.
            if(DataSet_View.Count > 10)
            {
                return;
            }
            string Name = TB_DataSetName.Text;
            // Names with a space, '.', ',' or '/' are rejected. An empty name passes both this
            // check and the duplicate check that follows.
            if (Name.Contains(" ") || Name.Contains(".") || Name.Contains(",") || Name.Contains("/"))
            {
                System.Windows.Forms.MessageBox.Show("Invalid name!!");
                return;
            }
            // Duplicates are checked against the combo items, which hold the grid names. The
            // comparison is exact and case-sensitive.
            if(CB_DataSet.Items.Contains(Name))
            {
                System.Windows.Forms.MessageBox.Show("The data set has already existed!!");
                return;
            }
            // The placeholder is hidden because the new grid is placed at the same point (539, 12)
            // with the same size.
            SampleDGV.Visible = false;
            DataGridView DataSet = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(DataSet)).BeginInit();
            DataSet.AllowUserToAddRows = false;
            DataSet.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            DataSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataSet.Location = new System.Drawing.Point(539, 12);
            DataSet.Name = Name;
            DataSet.RowTemplate.Height = 24;
            DataSet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            DataSet.Size = new System.Drawing.Size(375, 384);
            DataSet.TabIndex = 0;
            DataSet.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            DataSet.Visible = true;
            this.Controls.Add(DataSet);
            // Only the new grid stays visible. The selection change further down hides the rest
            // again.
            for (int i = 0; i < DataSet_View.Count; i++)
            {
                DataSet_View[i].Visible = false;
            }

            //HEADER
            DataGridViewTextBoxColumn lnclass = new DataGridViewTextBoxColumn();
            lnclass.HeaderText = "lnClass";
            lnclass.Name = "lnClass";
            lnclass.ReadOnly = true;
            DataSet.Columns.Add(lnclass);
            DataGridViewTextBoxColumn Prefix = new DataGridViewTextBoxColumn();
            Prefix.HeaderText = "Prefix";
            Prefix.Name = "Prefix";
            Prefix.ReadOnly = true;
            DataSet.Columns.Add(Prefix);
            DataGridViewTextBoxColumn lnInst = new DataGridViewTextBoxColumn();
            lnInst.HeaderText = "lnInst";
            lnInst.Name = "lnInst";
            lnInst.ReadOnly = true;
            DataSet.Columns.Add(lnInst);
            //LN END
            //DO START
            DataGridViewTextBoxColumn fc = new DataGridViewTextBoxColumn();
            fc.HeaderText = "fc";
            fc.Name = "fc";
            fc.ReadOnly = true;
            DataSet.Columns.Add(fc);
            DataGridViewTextBoxColumn DOType = new DataGridViewTextBoxColumn();
            DOType.HeaderText = "doType";
            DOType.Name = "doType";
            DOType.ReadOnly = true;
            DataSet.Columns.Add(DOType);
            DataGridViewTextBoxColumn DOName = new DataGridViewTextBoxColumn();
            DOName.HeaderText = "doName";
            DOName.Name = "doName";
            DOName.ReadOnly = true;
            DataSet.Columns.Add(DOName);
            DataGridViewTextBoxColumn Unit = new DataGridViewTextBoxColumn();
            Unit.HeaderText = "Unit";
            Unit.Name = "Unit";
            Unit.ReadOnly = true;
            DataSet.Columns.Add(Unit);
            //DO END
            //DA START
            DataGridViewComboBoxColumn daName = new DataGridViewComboBoxColumn();
            // At column level the only choice is "ALL". Each added row swaps in its own combo cell
            // with a list that fits its class.
            daName.HeaderText = "daName";
            daName.Name = "daName";
            daName.Items.Add("ALL");
            DataSet.Columns.Add(daName);
            //DA END
        
            DataSet.Columns[0].Width = 40;
            DataSet.Columns[1].Width = 40;
            DataSet.Columns[2].Width = 40;
            DataSet.Columns[3].Width = 30;
            DataSet.Columns[4].Visible = false;
            DataSet.Columns[5].Width = 70;
            DataSet.Columns[6].Visible = false;
            DataSet.Columns[7].Width = 70;
            ((System.ComponentModel.ISupportInitialize)(DataSet)).EndInit();
            // The grid is appended after the combo checks, so its list index equals the combo
            // index it gets on the next line.
            DataSet_View.Add(DataSet);

            CB_DataSet.Items.Add(DataSet.Name);
            // Selecting the new name fires CB_DataSet_SelectedIndexChanged, which shows this grid.
            CB_DataSet.SelectedIndex = CB_DataSet.FindStringExact(DataSet.Name);
            // The combo has just gained an item, so this condition is always true here.
            if (CB_DataSet.Items.Count > 0)
            {
                GB_DataObject.Enabled = true;
            }
            // Restores the placeholder text. TB_DataSetName_Enter clears it again when the box
            // gets focus.
            TB_DataSetName.Text = "DataSet Name";
        }

        /// <summary>
        /// Deletes the selected data set unless a report row refers to it by name.
        /// </summary>
        private void BTN_DelDataSet_Click(object sender, EventArgs e)
        {
            // With no items there is no selection to index DataSet_View with.
            if(CB_DataSet.Items.Count == 0)
            {
                return;
            }
            // Depends on combo index and list index pointing at the same grid.
            DataGridView DataSet = DataSet_View[CB_DataSet.SelectedIndex];
            // Compares "datSet" to the grid name exactly. A single matching report row is enough
            // to block the delete.
            foreach(DataRow rp in Report_Table2.Rows)
            {
                if(rp["datSet"].ToString()==DataSet.Name)
                {
                    MessageBox.Show("The selected dataset has been selected in the report, please delete the report first", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            DataSet.Dispose();
            // The grid is removed from the list before the combo item. Removing the combo item
            // raises SelectedIndexChanged, and by then the list and the combo already agree.
            DataSet_View.RemoveAt(CB_DataSet.SelectedIndex);
            CB_DataSet.Items.RemoveAt(CB_DataSet.SelectedIndex);
            // Afterwards the first remaining set is shown. If none remain, the placeholder returns
            // and object editing is disabled.
            if (CB_DataSet.Items.Count > 0)
            {
                CB_DataSet.SelectedIndex = 0;
                DataSet_View[0].Visible = true;
                GB_DataObject.Enabled = true;
            }
            else
            {
                SampleDGV.Visible = true;
                CB_DataSet.Text = "";
                GB_DataObject.Enabled = false;
            }
        }
        /// <summary>
        /// Shows only the grid at the selected index. Removing the selected item raises this with
        /// no selection, which shows nothing new.
        /// </summary>
        private void CB_DataSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CB_DataSet.SelectedIndex < 0) return;
            for (int i = 0; i < DataSet_View.Count; i++)
            {
                DataSet_View[i].Visible = false;
            }
            DataSet_View[CB_DataSet.SelectedIndex].Visible = true;
        }

        /// <summary>
        /// Copies the object selected in dataGridView1 into the current data-set grid as a new row,
        /// with a daName drop-down that fits its class.
        /// </summary>
        private void BTN_AddData_Click(object sender, EventArgs e)
        {
            // One row at most is used. With several rows selected, only SelectedRows[0] is added.
            if (dataGridView1.SelectedRows.Count == 0)
            {
                return;
            }
            DataGridViewRow SelectedRow = dataGridView1.SelectedRows[0];
            int LN_inst = 1;
            string LN_name = "";
            string LN_prefix = "";
            string Unit = "";
            string DOType = "";
            string ObjectType = "";
            // Builds the duplicate key as logic-node label + "/" + object name, for example
            // "MMXU1/PhV". Each existing row rebuilds the same key from
            // Prefix+lnClass+lnInst+"/"+doName, so an object can be added only once per data set.
            Unit = SelectedRow.Cells["Logic Node"].Value.ToString() + "/" + SelectedRow.Cells["Data Object Name"].Value.ToString();
            foreach(DataGridViewRow r in DataSet_View[CB_DataSet.SelectedIndex].Rows)
            {
                if(r.Cells["Prefix"].Value.ToString() + r.Cells["lnClass"].Value.ToString() + r.Cells["lnInst"].Value.ToString() + "/" + r.Cells["doName"].Value.ToString() == Unit)
                {
                    MessageBox.Show("This object is duplicated", "warn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // Splits the logic-node label back into its parts by matching Prefix+LN_Name+Instance.
            // If no row matches, lnClass and Prefix stay empty and lnInst stays 1. If several
            // match, the last one wins. int.Parse throws when Instance is not an integer.
            foreach (DataRow r in LN_table2.Rows)
            {
                if ((r["Prefix"].ToString() + r["LN_Name"].ToString() + r["Instance"].ToString()) == SelectedRow.Cells["Logic Node"].Value.ToString())
                {
                    LN_name = r["LN_Name"].ToString();
                    LN_prefix = r["Prefix"].ToString();
                    LN_inst = int.Parse(r["Instance"].ToString());
                }
            }
            
            // The Unit variable is reused here: it held the duplicate key above and now holds the
            // object's unit.
            Unit = SelectedRow.Cells["Unit"].Value.ToString();
            DOType = SelectedRow.Cells["Data Object"].Value.ToString();
            ObjectType = Get_ObjectType(DOType);
            // Status-type classes get fc "ST" and the choices ALL, stVal, q and t.
            if (ObjectType == "SPS" || ObjectType == "INS" || ObjectType == "SPC" || ObjectType == "INC" || ObjectType == "DPC" || ObjectType == "ENS")
            {
                string[] Row = { LN_name, LN_prefix, LN_inst.ToString(), "ST", DOType, SelectedRow.Cells["Data Object Name"].Value.ToString(), Unit, "ALL" };
                DataSet_View[CB_DataSet.SelectedIndex].Rows.Add(Row);
                DataGridViewComboBoxCell da = new DataGridViewComboBoxCell();
                da.Items.Add("ALL");
                da.Items.Add("stVal");
                da.Items.Add("q");
                da.Items.Add("t");
                da.Value = "ALL";
                da.FlatStyle = FlatStyle.Flat;
                // Setting the cell on the last row only works because Rows.Add just appended it.
                // The new cell carries its own item list, separate from the column's single "ALL".
                DataSet_View[CB_DataSet.SelectedIndex].Rows[DataSet_View[CB_DataSet.SelectedIndex].RowCount - 1].Cells["daName"] = da;
                DataSet_View[CB_DataSet.SelectedIndex].Rows[DataSet_View[CB_DataSet.SelectedIndex].RowCount - 1].Cells["daName"].Style.BackColor = System.Drawing.Color.White;
            }
            else if (ObjectType == "BCR")
            {
                string[] Row = { LN_name, LN_prefix, LN_inst.ToString(), "ST", DOType, SelectedRow.Cells["Data Object Name"].Value.ToString(), Unit, "ALL" };
                DataSet_View[CB_DataSet.SelectedIndex].Rows.Add(Row);
                DataGridViewComboBoxCell da = new DataGridViewComboBoxCell();
                da.Items.Add("ALL");
                da.Items.Add("actVal");
                da.Items.Add("pulsQty");
                da.Items.Add("q");
                da.Items.Add("t");
                da.Value = "ALL";
                da.FlatStyle = FlatStyle.Flat;
                DataSet_View[CB_DataSet.SelectedIndex].Rows[DataSet_View[CB_DataSet.SelectedIndex].RowCount - 1].Cells["daName"] = da;
                DataSet_View[CB_DataSet.SelectedIndex].Rows[DataSet_View[CB_DataSet.SelectedIndex].RowCount - 1].Cells["daName"].Style.BackColor = System.Drawing.Color.White;
            }
            else
            {
                string[] Row = { LN_name, LN_prefix, LN_inst.ToString(), "MX", DOType, SelectedRow.Cells["Data Object Name"].Value.ToString(), Unit, "ALL" };
                DataSet_View[CB_DataSet.SelectedIndex].Rows.Add(Row);
                DataGridViewComboBoxCell da = new DataGridViewComboBoxCell();
                da.Items.Add("ALL");
                if (ObjectType == "WYE")
                {
                    da.Items.Add("phsA.cVal.mag");
                    da.Items.Add("phsB.cVal.mag");
                    da.Items.Add("phsC.cVal.mag");
                    da.Items.Add("neut.cVal.mag");
                    da.Items.Add("net.cVal.mag");
                    da.Items.Add("res.cVal.mag");
                    da.Items.Add("phsA.cVal.ang");
                    da.Items.Add("phsB.cVal.ang");
                    da.Items.Add("phsC.cVal.ang");
                    da.Items.Add("neut.cVal.ang");
                    da.Items.Add("net.cVal.ang");
                    da.Items.Add("res.cVal.ang");
                    da.Items.Add("phsA.q");
                    da.Items.Add("phsB.q");
                    da.Items.Add("phsC.q");
                    da.Items.Add("neut.q");
                    da.Items.Add("net.q");
                    da.Items.Add("res.q");
                    da.Items.Add("phsA.t");
                    da.Items.Add("phsB.t");
                    da.Items.Add("phsC.t");
                    da.Items.Add("neut.t");
                    da.Items.Add("net.t");
                    da.Items.Add("res.t");
                }
                else if (ObjectType == "DEL")
                {
                    da.Items.Add("phsAB.cVal.mag");
                    da.Items.Add("phsBC.cVal.mag");
                    da.Items.Add("phsCA.cVal.mag");
                    da.Items.Add("phsAB.cVal.ang");
                    da.Items.Add("phsBC.cVal.ang");
                    da.Items.Add("phsCA.cVal.ang");
                    da.Items.Add("phsAB.q");
                    da.Items.Add("phsBC.q");
                    da.Items.Add("phsCA.q");
                    da.Items.Add("phsAB.t");
                    da.Items.Add("phsBC.t");
                    da.Items.Add("phsCA.t");
                }
                else if (ObjectType == "SEQ")
                {
                    da.Items.Add("seqT");
                    da.Items.Add("c1.cVal.mag");
                    da.Items.Add("c2.cVal.mag");
                    da.Items.Add("c3.cVal.mag");
                    da.Items.Add("c1.cVal.ang");
                    da.Items.Add("c2.cVal.ang");
                    da.Items.Add("c3.cVal.ang");
                    da.Items.Add("c1.q");
                    da.Items.Add("c2.q");
                    da.Items.Add("c3.q");
                    da.Items.Add("c1.t");
                    da.Items.Add("c2.t");
                    da.Items.Add("c3.t");
                }
                else if (ObjectType == "APC")
                {
                    da.Items.Add("mxVal");
                    da.Items.Add("q");
                    da.Items.Add("t");
                }
                else
                {
                    da.Items.Add("mag");
                    da.Items.Add("q");
                    da.Items.Add("t");
                }
                da.Value = "ALL";
                da.FlatStyle = FlatStyle.Flat;
                DataSet_View[CB_DataSet.SelectedIndex].Rows[DataSet_View[CB_DataSet.SelectedIndex].RowCount - 1].Cells["daName"] = da;
                DataSet_View[CB_DataSet.SelectedIndex].Rows[DataSet_View[CB_DataSet.SelectedIndex].RowCount - 1].Cells["daName"].Style.BackColor = System.Drawing.Color.White;
            }
            
        }

        /// <summary>
        /// Adds one row to the grid at dataSetIndex from values given as parameters rather than UI
        /// selection. The caller supplies fc and an initial daName in Sub, which may be a shorthand
        /// that is expanded below.
        /// </summary>
        public void BTN_AddData_By_TomlFile(int dataSetIndex, string LogicNode, string DataObjectFC, string DataObjectName, string Sub, DataTable LN_table)
        {
            string LN_name = "";
            string LN_prefix = "";
            string LN_inst = "";
            string DOType = "";
            string Unit = "";
            string ObjectType = "";
            // Same logic-node split as in BTN_AddData_Click, except Instance is kept as a string.
            // An unmatched LogicNode leaves all three parts empty.
            foreach (DataRow r in LN_table.Rows)
            {
                if ((r["Prefix"].ToString() + r["LN_Name"].ToString() + r["Instance"].ToString()) == LogicNode)
                {
                    LN_name = r["LN_Name"].ToString();
                    LN_prefix = r["Prefix"].ToString();
                    LN_inst = r["Instance"].ToString();
                }
            }
            // DOType and unit are found by object name alone, across all tabs. If the name appears
            // on several tabs or rows, the last one scanned wins. If it appears nowhere, both stay
            // empty and Get_ObjectType returns "ERR".
            for (int j = 0; j < tabControl2.TabPages.Count; j++)
            {
                DataGridView objectGrid = (DataGridView)tabControl2.TabPages[j].Controls[0];
                foreach(DataGridViewRow r in objectGrid.Rows)
                {
                    if (DataObjectName == r.Cells["DOName"].Value.ToString())
                    {
                        DOType = r.Cells["DOType"].Value.ToString();
                        Unit = r.Cells["DOUnit"].Value.ToString();
                    }
                }
                    
            }
            // The row is added before the class is known. The last row is then given a daName cell
            // whose list depends on that class.
            string[] Row = { LN_name, LN_prefix, LN_inst, DataObjectFC, DOType, DataObjectName, Unit, "ALL" };
            DataSet_View[dataSetIndex].Rows.Add(Row);
            ObjectType = Get_ObjectType(DOType);
            // For the status and BCR branches, Sub is set as the value without any mapping, so it
            // should already be one of the listed items.
            if (ObjectType == "SPS" || ObjectType == "INS" || ObjectType == "SPC" || ObjectType == "INC" || ObjectType == "DPC" || ObjectType == "ENS")
            {                
                DataGridViewComboBoxCell da = new DataGridViewComboBoxCell();
                da.Items.Add("ALL");
                da.Items.Add("stVal");
                da.Items.Add("q");
                da.Items.Add("t");
                da.Value = Sub;
                da.FlatStyle = FlatStyle.Flat;
                DataSet_View[dataSetIndex].Rows[DataSet_View[dataSetIndex].RowCount - 1].Cells["daName"] = da;
                DataSet_View[dataSetIndex].Rows[DataSet_View[dataSetIndex].RowCount - 1].Cells["daName"].Style.BackColor = System.Drawing.Color.White;
            }
            else if (ObjectType == "BCR")
            {
                DataGridViewComboBoxCell da = new DataGridViewComboBoxCell();
                da.Items.Add("ALL");
                da.Items.Add("actVal");
                da.Items.Add("pulsQty");
                da.Items.Add("q");
                da.Items.Add("t");
                da.Value = Sub;
                da.FlatStyle = FlatStyle.Flat;
                DataSet_View[dataSetIndex].Rows[DataSet_View[dataSetIndex].RowCount - 1].Cells["daName"] = da;
                DataSet_View[dataSetIndex].Rows[DataSet_View[dataSetIndex].RowCount - 1].Cells["daName"].Style.BackColor = System.Drawing.Color.White;
            }
            else
            {                
                DataGridViewComboBoxCell da = new DataGridViewComboBoxCell();
                da.Items.Add("ALL");
                if (ObjectType == "WYE")
                {
                    da.Items.Add("phsA.cVal.mag");
                    da.Items.Add("phsB.cVal.mag");
                    da.Items.Add("phsC.cVal.mag");
                    da.Items.Add("neut.cVal.mag");
                    da.Items.Add("net.cVal.mag");
                    da.Items.Add("res.cVal.mag");
                    da.Items.Add("phsA.cVal.ang");
                    da.Items.Add("phsB.cVal.ang");
                    da.Items.Add("phsC.cVal.ang");
                    da.Items.Add("neut.cVal.ang");
                    da.Items.Add("net.cVal.ang");
                    da.Items.Add("res.cVal.ang");
                    da.Items.Add("phsA.q");
                    da.Items.Add("phsB.q");
                    da.Items.Add("phsC.q");
                    da.Items.Add("neut.q");
                    da.Items.Add("net.q");
                    da.Items.Add("res.q");
                    da.Items.Add("phsA.t");
                    da.Items.Add("phsB.t");
                    da.Items.Add("phsC.t");
                    da.Items.Add("neut.t");
                    da.Items.Add("net.t");
                    da.Items.Add("res.t");
                    // Expands shorthand WYE names into full attribute paths. For example "phsA"
                    // becomes "phsA.cVal.mag", "Aq" becomes "phsA.q", "rest" becomes "res.t" and
                    // "netang" becomes "net.cVal.ang". Values already in full form pass through
                    // unchanged.
                    if (Sub == "phsA")
                    {
                        Sub = "phsA.cVal.mag";
                    }
                    if (Sub == "phsB")
                    {
                        Sub = "phsB.cVal.mag";
                    }
                    if (Sub == "phsC")
                    {
                        Sub = "phsC.cVal.mag";
                    }
                    if (Sub == "neut")
                    {
                        Sub = "neut.cVal.mag";
                    }
                    if (Sub == "net")
                    {
                        Sub = "net.cVal.mag";
                    }
                    if (Sub == "res")
                    {
                        Sub = "res.cVal.mag";
                    }
                    if (Sub == "Aq")
                    {
                        Sub = "phsA.q";
                    }
                    if (Sub == "Bq")
                    {
                        Sub = "phsB.q";
                    }
                    if (Sub == "Cq")
                    {
                        Sub = "phsC.q";
                    }
                    if (Sub == "neutq")
                    {
                        Sub = "neut.q";
                    }
                    if (Sub == "netq")
                    {
                        Sub = "net.q";
                    }
                    if (Sub == "resq")
                    {
                        Sub = "res.q";
                    }
                    if (Sub == "At")
                    {
                        Sub = "phsA.t";
                    }
                    if (Sub == "Bt")
                    {
                        Sub = "phsB.t";
                    }
                    if (Sub == "Ct")
                    {
                        Sub = "phsC.t";
                    }
                    if (Sub == "neutt")
                    {
                        Sub = "neut.t";
                    }
                    if (Sub == "nett")
                    {
                        Sub = "net.t";
                    }
                    if (Sub == "rest")
                    {
                        Sub = "res.t";
                    }
                    if (Sub == "phsAang")
                    {
                        Sub = "phsA.cVal.ang";
                    }
                    if (Sub == "phsBang")
                    {
                        Sub = "phsB.cVal.ang";
                    }
                    if (Sub == "phsCang")
                    {
                        Sub = "phsC.cVal.ang";
                    }
                    if (Sub == "neutang")
                    {
                        Sub = "neut.cVal.ang";
                    }
                    if (Sub == "netang")
                    {
                        Sub = "net.cVal.ang";
                    }
                    if (Sub == "resang")
                    {
                        Sub = "res.cVal.ang";
                    }
                }
                else if(ObjectType == "DEL")
                {
                    da.Items.Add("phsAB.cVal.mag");
                    da.Items.Add("phsBC.cVal.mag");
                    da.Items.Add("phsCA.cVal.mag");
                    da.Items.Add("phsAB.cVal.ang");
                    da.Items.Add("phsBC.cVal.ang");
                    da.Items.Add("phsCA.cVal.ang");
                    da.Items.Add("phsAB.q");
                    da.Items.Add("phsBC.q");
                    da.Items.Add("phsCA.q");
                    da.Items.Add("phsAB.t");
                    da.Items.Add("phsBC.t");
                    da.Items.Add("phsCA.t");
                    // DEL shorthand works the same way. For example "phsBC" becomes
                    // "phsBC.cVal.mag", "CAq" becomes "phsCA.q" and "ABt" becomes "phsAB.t".
                    if (Sub == "phsAB")
                    {
                        Sub = "phsAB.cVal.mag";
                    }
                    if (Sub == "phsBC")
                    {
                        Sub = "phsBC.cVal.mag";
                    }
                    if (Sub == "phsCA")
                    {
                        Sub = "phsCA.cVal.mag";
                    }
                    if (Sub == "phsABang")
                    {
                        Sub = "phsAB.cVal.ang";
                    }
                    if (Sub == "phsBCang")
                    {
                        Sub = "phsBC.cVal.ang";
                    }
                    if (Sub == "phsCAang")
                    {
                        Sub = "phsCA.cVal.ang";
                    }
                    if (Sub == "ABq")
                    {
                        Sub = "phsAB.q";
                    }
                    if (Sub == "BCq")
                    {
                        Sub = "phsBC.q";
                    }
                    if (Sub == "CAq")
                    {
                        Sub = "phsCA.q";
                    }
                    if (Sub == "ABt")
                    {
                        Sub = "phsAB.t";
                    }
                    if (Sub == "BCt")
                    {
                        Sub = "phsBC.t";
                    }
                    if (Sub == "CAt")
                    {
                        Sub = "phsCA.t";
                    }
                }
                else if (ObjectType == "SEQ")
                {
                    da.Items.Add("seqT");
                    da.Items.Add("c1.cVal.mag");
                    da.Items.Add("c2.cVal.mag");
                    da.Items.Add("c3.cVal.mag");
                    da.Items.Add("c1.cVal.ang");
                    da.Items.Add("c2.cVal.ang");
                    da.Items.Add("c3.cVal.ang");
                    da.Items.Add("c1.q");
                    da.Items.Add("c2.q");
                    da.Items.Add("c3.q");
                    da.Items.Add("c1.t");
                    da.Items.Add("c2.t");
                    da.Items.Add("c3.t");
                    if (Sub == "seqT")
                    {
                        Sub = "seqT";
                    }
                    // SEQ shorthand: "c2" becomes "c2.cVal.mag", "c3ang" becomes "c3.cVal.ang" and
                    // "c1t" becomes "c1.t".
                    if (Sub == "c1")
                    {
                        Sub = "c1.cVal.mag";
                    }
                    if (Sub == "c2")
                    {
                        Sub = "c2.cVal.mag";
                    }
                    if (Sub == "c3")
                    {
                        Sub = "c3.cVal.mag";
                    }
                    if (Sub == "c1ang")
                    {
                        Sub = "c1.cVal.ang";
                    }
                    if (Sub == "c2ang")
                    {
                        Sub = "c2.cVal.ang";
                    }
                    if (Sub == "c3ang")
                    {
                        Sub = "c3.cVal.ang";
                    }
                    if (Sub == "c1q")
                    {
                        Sub = "c1.q";
                    }
                    if (Sub == "c2q")
                    {
                        Sub = "c2.q";
                    }
                    if (Sub == "c3q")
                    {
                        Sub = "c3.q";
                    }
                    if (Sub == "c1t")
                    {
                        Sub = "c1.t";
                    }
                    if (Sub == "c2t")
                    {
                        Sub = "c2.t";
                    }
                    if (Sub == "c3t")
                    {
                        Sub = "c3.t";
                    }
                }
                else if (ObjectType == "APC")
                {
                    // APC and the fallback lists take Sub as given, with no shorthand mapping.
                    da.Items.Add("mxVal");
                    da.Items.Add("q");
                    da.Items.Add("t");
                }
                else
                {
                    da.Items.Add("mag");
                    da.Items.Add("q");
                    da.Items.Add("t");
                }
                // Sets the value after the item list is filled, so a full-form Sub matches an
                // entry in this cell's list.
                da.Value = Sub;
                da.FlatStyle = FlatStyle.Flat;
                DataSet_View[dataSetIndex].Rows[DataSet_View[dataSetIndex].RowCount - 1].Cells["daName"] = da;
                DataSet_View[dataSetIndex].Rows[DataSet_View[dataSetIndex].RowCount - 1].Cells["daName"].Style.BackColor = System.Drawing.Color.White;
            }
            // Rows[0] exists because a row was added above. This recolours the first row's daName
            // cell on each call.
            DataSet_View[dataSetIndex].Rows[0].Cells["daName"].Style.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Clears the placeholder text whenever the name box gets focus, which also clears any name
        /// the user had already typed.
        /// </summary>
        private void TB_DataSetName_Enter(object sender, EventArgs e)
        {
            TB_DataSetName.Text = "";
        }

        /// <summary>
        /// Removes the first selected row from the current data-set grid. This is reachable only
        /// while GB_DataObject is enabled, that is, while a data set is selected.
        /// </summary>
        private void BTN_DeleteData_Click(object sender, EventArgs e)
        {
            if (DataSet_View[CB_DataSet.SelectedIndex].SelectedRows.Count == 0)
            {
                return;
            }
            DataGridViewRow SelectedRow = DataSet_View[CB_DataSet.SelectedIndex].SelectedRows[0];
            DataSet_View[CB_DataSet.SelectedIndex].Rows.Remove(SelectedRow);
        }

        private void BTN_Finish_Click(object sender, EventArgs e)
        {
            // Iterates backwards so that removing an entry does not shift the index of entries
            // still to be checked. Grids with no rows are dropped from the shared list and from
            // the combo box by name.
            for(int i = DataSet_View.Count - 1; i >= 0; i--)
            {
                DataGridView sample = DataSet_View[i];
                if(sample.Rows.Count == 0)
                {
                    DataSet_View.Remove(sample);
                    CB_DataSet.Items.Remove(sample.Name);
                }
            }
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from the
            // finalizer. base.Dispose then disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The placeholder SampleDGV sits at the same spot as every data-set grid,
        /// and GB_DataObject starts disabled until a data set exists. ControlBox is false, so the
        /// title bar has no close box and Finish is the form's close button.
        /// </summary>
        private void InitializeComponent()
        {
            dataGridView1 = new DataGridView();
            CB_DataSet = new ComboBox();
            BTN_NewDataSet = new Button();
            BTN_AddData = new Button();
            BTN_DeleteData = new Button();
            SampleDGV = new DataGridView();
            BTN_DelDataSet = new Button();
            GB_DataSet = new GroupBox();
            TB_DataSetName = new TextBox();
            GB_DataObject = new GroupBox();
            BTN_Finish = new Button();
            ((ISupportInitialize)dataGridView1).BeginInit();
            ((ISupportInitialize)SampleDGV).BeginInit();
            GB_DataSet.SuspendLayout();
            GB_DataObject.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Location = new Point(12, 12);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowTemplate.Height = 24;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new Size(376, 384);
            dataGridView1.TabIndex = 0;
            // 
            // CB_DataSet
            // 
            CB_DataSet.FormattingEnabled = true;
            CB_DataSet.Location = new Point(6, 118);
            CB_DataSet.Name = "CB_DataSet";
            CB_DataSet.Size = new Size(121, 31);
            CB_DataSet.TabIndex = 1;
            CB_DataSet.SelectedIndexChanged += new EventHandler(CB_DataSet_SelectedIndexChanged);
            // 
            // BTN_NewDataSet
            // 
            BTN_NewDataSet.BackColor = SystemColors.Control;
            BTN_NewDataSet.Font = new Font("Calibri", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            BTN_NewDataSet.Location = new Point(6, 75);
            BTN_NewDataSet.Name = "BTN_NewDataSet";
            BTN_NewDataSet.Size = new Size(121, 33);
            BTN_NewDataSet.TabIndex = 2;
            BTN_NewDataSet.Text = "New";
            BTN_NewDataSet.UseVisualStyleBackColor = false;
            BTN_NewDataSet.Click += new EventHandler(BTN_NewDataSet_Click);
            // 
            // BTN_AddData
            // 
            BTN_AddData.BackColor = SystemColors.Control;
            BTN_AddData.Font = new Font("Calibri", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            BTN_AddData.Location = new Point(6, 36);
            BTN_AddData.Name = "BTN_AddData";
            BTN_AddData.Size = new Size(121, 33);
            BTN_AddData.TabIndex = 3;
            BTN_AddData.Text = "Add Data";
            BTN_AddData.UseVisualStyleBackColor = false;
            BTN_AddData.Click += new EventHandler(BTN_AddData_Click);
            // 
            // BTN_DeleteData
            // 
            BTN_DeleteData.BackColor = SystemColors.Control;
            BTN_DeleteData.Font = new Font("Calibri", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            BTN_DeleteData.Location = new Point(6, 84);
            BTN_DeleteData.Name = "BTN_DeleteData";
            BTN_DeleteData.Size = new Size(121, 33);
            BTN_DeleteData.TabIndex = 4;
            BTN_DeleteData.Text = "Delete Data";
            BTN_DeleteData.UseVisualStyleBackColor = false;
            BTN_DeleteData.Click += new EventHandler(BTN_DeleteData_Click);
            // 
            // SampleDGV
            // 
            SampleDGV.AllowUserToAddRows = false;
            SampleDGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            SampleDGV.Location = new Point(539, 12);
            SampleDGV.Name = "SampleDGV";
            SampleDGV.RowTemplate.Height = 24;
            SampleDGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            SampleDGV.Size = new Size(375, 384);
            SampleDGV.TabIndex = 5;
            // 
            // BTN_DelDataSet
            // 
            BTN_DelDataSet.BackColor = SystemColors.Control;
            BTN_DelDataSet.Font = new Font("Calibri", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            BTN_DelDataSet.Location = new Point(6, 159);
            BTN_DelDataSet.Name = "BTN_DelDataSet";
            BTN_DelDataSet.Size = new Size(121, 33);
            BTN_DelDataSet.TabIndex = 6;
            BTN_DelDataSet.Text = "Delete";
            BTN_DelDataSet.UseVisualStyleBackColor = false;
            BTN_DelDataSet.Click += new EventHandler(BTN_DelDataSet_Click);
            // 
            // GB_DataSet
            // 
            GB_DataSet.Controls.Add(TB_DataSetName);
            GB_DataSet.Controls.Add(BTN_NewDataSet);
            GB_DataSet.Controls.Add(BTN_DelDataSet);
            GB_DataSet.Controls.Add(CB_DataSet);
            GB_DataSet.Font = new Font("Calibri", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            GB_DataSet.Location = new Point(394, 12);
            GB_DataSet.Name = "GB_DataSet";
            GB_DataSet.Size = new Size(139, 203);
            GB_DataSet.TabIndex = 7;
            GB_DataSet.TabStop = false;
            GB_DataSet.Text = "Data Set";
            // 
            // TB_DataSetName
            // 
            TB_DataSetName.Font = new Font("Calibri", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            TB_DataSetName.Location = new Point(6, 38);
            TB_DataSetName.Name = "TB_DataSetName";
            TB_DataSetName.Size = new Size(121, 23);
            TB_DataSetName.TabIndex = 7;
            TB_DataSetName.Text = "DataSet Name";
            TB_DataSetName.Enter += new EventHandler(TB_DataSetName_Enter);
            // 
            // GB_DataObject
            // 
            GB_DataObject.Controls.Add(BTN_DeleteData);
            GB_DataObject.Controls.Add(BTN_AddData);
            GB_DataObject.Enabled = false;
            GB_DataObject.Font = new Font("Calibri", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            GB_DataObject.Location = new Point(394, 221);
            GB_DataObject.Name = "GB_DataObject";
            GB_DataObject.Size = new Size(139, 128);
            GB_DataObject.TabIndex = 8;
            GB_DataObject.TabStop = false;
            GB_DataObject.Text = "Data Object";
            // 
            // BTN_Finish
            // 
            BTN_Finish.BackColor = SystemColors.Control;
            BTN_Finish.FlatAppearance.BorderColor = Color.White;
            BTN_Finish.FlatStyle = FlatStyle.Flat;
            BTN_Finish.Font = new Font("Calibri", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            BTN_Finish.Location = new Point(400, 363);
            BTN_Finish.Name = "BTN_Finish";
            BTN_Finish.Size = new Size(121, 33);
            BTN_Finish.TabIndex = 9;
            BTN_Finish.Text = "Finish";
            BTN_Finish.UseVisualStyleBackColor = false;
            BTN_Finish.Click += new EventHandler(BTN_Finish_Click);
            // 
            // DataSet_Form
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.AliceBlue;
            ClientSize = new Size(926, 407);
            ControlBox = false;
            Controls.Add(BTN_Finish);
            Controls.Add(GB_DataObject);
            Controls.Add(GB_DataSet);
            Controls.Add(SampleDGV);
            Controls.Add(dataGridView1);
            MaximumSize = new Size(942, 446);
            Name = "DataSet_Form";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Data Set";
            Load += new EventHandler(DataSet_Form_Load);
            ((ISupportInitialize)dataGridView1).EndInit();
            ((ISupportInitialize)SampleDGV).EndInit();
            GB_DataSet.ResumeLayout(false);
            GB_DataSet.PerformLayout();
            GB_DataObject.ResumeLayout(false);
            ResumeLayout(false);

        }       
        #endregion
    }
}
