/*
 * Runs a three-page wizard for a slice: the user picks an OLAPOpen cell and a cube cell from the
 * workbook, chooses a slice type and a top-left output cell, sets up dimension members, and then
 * renders the slice into Excel. The constructors either start empty or wrap an existing Table or
 * Pivot in a Slice, and fmSliceWizard_Load restores that slice's selections. UpdateSlice gathers
 * the current list selections, output range, type and pivot into m_sSlice. tcWizard_Selecting
 * calls it on every page change and checks the inputs before allowing the change. Finish renders
 * with Excel calculation, screen updating and the sheet cache's input handling suspended, then
 * restores them, and a system-menu entry opens a cache dump view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using selroTo;
using selroTo.Api;
using selroTo.Excel;
using selroTo.Excel.garroRen;
using selroTo.Windows.Forms;
using Slice = selroTo.Excel.garroRen.Slice;

namespace selroTo.Excel
{
    /// <summary>
    /// Holds one Slice being built in m_sSlice. Tab index 0 is the connection page, 1 the slice
    /// type and location page and 2 the dimension setup page, matching the order in which
    /// InitializeComponent adds the pages.
    /// </summary>
    class fmSliceWizard : Form
    {
        /// <summary>
        /// Win32 message and menu flag values used to add a "Cache dump..." item to the window's
        /// system menu. IDM_CACHE_DUMP is the command id that WndProc watches for.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int MF_SEPARATOR = 0x800;
        public const int MF_BYPOSITION = 0x400;
        public const int MF_STRING = 0x0;
        public const int IDM_CACHE_DUMP = 1000;

        /// <summary>
        /// Set only when the form opens with no OLAPOpen cells. On the type page it makes the
        /// wizard suggest the cell below the chosen cube cell as the output location.
        /// </summary>
        private bool m_bFirstSlice;
        /// <summary>
        /// Cube name used when no row in lvOLAPCubes is selected, such as while an existing slice
        /// is being edited. UpdateOLAPCubes resets it to null.
        /// </summary>
        private string m_strCube;

        /// <summary>
        /// Slice type taken from the Tag of the last radio button whose CheckedChanged fired;
        /// UpdateSlice copies it into the slice.
        /// </summary>
        private SliceType m_stType;
        private Microsoft.Office.Interop.Excel._Application m_xlApp;
        private SheetCache m_sCache;
        /// <summary>
        /// The slice under construction. It is null until a constructor wraps a Table or Pivot, or
        /// until UpdateSlice finds the selected database.
        /// </summary>
        private garroRen.Slice m_sSlice;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tcWizard;
        private System.Windows.Forms.TabPage tpType;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button bnCancel;
        protected System.Windows.Forms.Button bnBack;
        protected System.Windows.Forms.Button bnNext;
        protected System.Windows.Forms.Button bnFinish;
        private System.Windows.Forms.TabPage tpDimSetup;
        private System.Windows.Forms.TabPage tpConnection;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCube;
        private selroTo.Windows.Forms.ucSliceDimMemberSetup ucSliceDimMemberSetup1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbRW;
        private System.Windows.Forms.RadioButton rbTable;
        private System.Windows.Forms.RadioButton rbPivot;
        private System.Windows.Forms.Label label7;
        private ucRefEdit reDataTopLeft;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button bnCreateCube;
        private System.Windows.Forms.Button bnCreateOpen;
        private System.Windows.Forms.ListView lvOLAPOpens;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListView lvOLAPCubes;
        private System.Windows.Forms.CheckBox cbAutoFit;

        /// <summary>
        /// Returns the handle of the window's system menu; passing false gets the menu currently in
        /// use rather than resetting it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        /// <summary>
        /// Inserts a menu item; with MF_BYPOSITION the second argument is a zero-based position.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool InsertMenu(IntPtr hMenu,int wPosition,int wFlags,int wIDNewItem,string lpNewItem);

        /// <summary>
        /// Every constructor runs through here. It gives the output-range picker the Excel
        /// application and stores each SliceType in its radio button's Tag for
        /// radioButtons_CheckedChanged to read, so the Tags must be set before any Checked change.
        /// </summary>
        public fmSliceWizard(SheetCache sCache)
        {
            InitializeComponent();
            this.m_xlApp = sCache.XLApp;
            this.m_sCache = sCache;
            this.reDataTopLeft.xlApp = sCache.XLApp;

            this.rbPivot.Tag = SliceType.Pivot;
            this.rbTable.Tag = SliceType.Table;
            this.rbRW.Tag = SliceType.ReadWrite;

            m_bFirstSlice = false;
            this.ucSliceDimMemberSetup1.pPivot = null;
        }

        /// <summary>
        /// Edits an existing Table: builds a Slice from it, shows its data corner as the output
        /// location, checks rbTable (which raises the radio buttons' CheckedChanged) and hands the
        /// slice's pivot to the member setup control.
        /// </summary>
        public fmSliceWizard(SheetCache sCache, Table tTable)
            : this( sCache )
        {
            m_sSlice = new Slice( tTable );
            this.reDataTopLeft.SelectedRange = m_sSlice.rDataCorner;

            this.rbTable.Checked = true;
            this.ucSliceDimMemberSetup1.pPivot = m_sSlice.pPivot;
        }

        /// <summary>
        /// Same as the Table constructor, but for an existing Pivot, and it checks rbPivot.
        /// </summary>
        public fmSliceWizard(SheetCache sCache, Pivot pPivot)
            : this( sCache )
        {
            m_sSlice = new Slice( pPivot );
            this.reDataTopLeft.SelectedRange = m_sSlice.rDataCorner;
                       
            this.rbPivot.Checked = true;
            this.ucSliceDimMemberSetup1.pPivot = m_sSlice.pPivot;
        }

        /// <summary>
        /// Selects each lvOLAPOpens row whose second column, the dictionary key written by
        /// UpdateOLAPOpens, equals the range's absolute external A1 address. Selecting a row raises
        /// SelectedIndexChanged, which rebuilds the cube list.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Range rOpen
        {
            set
            {
                String strAddress = value.get_Address( true, true, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, true, null );
                foreach ( ListViewItem lvi in this.lvOLAPOpens.Items )
                {
                    if ( lvi.SubItems[1].Text == strAddress )
                    {
                        lvi.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the first lvOLAPCubes row that matches the range address and moves to the type
        /// page, which runs tcWizard_Selecting. With no match nothing changes.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Range rCube
        {
            set
            {
                String strAddress = value.get_Address( true, true, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, true, null );
                foreach ( ListViewItem lvi in this.lvOLAPCubes.Items )
                {
                    if ( lvi.SubItems[1].Text == strAddress )
                    {
                        lvi.Selected = true;
                        this.tcWizard.SelectedIndex = 1;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the OLAPOpen list first so that rOpen and rCube have rows to match. m_strCube is
        /// read from the slice only after those setters run, because selecting an OLAPOpen row runs
        /// UpdateOLAPCubes, which clears m_strCube. The form then jumps to the dimension page.
        /// </summary>
        private void fmSliceWizard_Load( object sender, EventArgs e )
        {
            this.UpdateOLAPOpens();

            if ( m_sSlice != null )
            {
                this.rOpen = m_sSlice.rOLAPOpen;
                this.rCube = m_sSlice.rCube;

                this.m_strCube = m_sSlice.pPivot.Cube.Id;
                tcWizard.SelectedIndex = 2;
            }

            // Adds a separator at position 5 and the cache dump item at position 6 of the system
            // menu; WndProc handles the item's command.
            IntPtr systemMenu = GetSystemMenu(this.Handle, false);
            InsertMenu(systemMenu, 5, MF_BYPOSITION | MF_SEPARATOR, 0, string.Empty);
            InsertMenu(systemMenu, 6, MF_BYPOSITION | MF_STRING, IDM_CACHE_DUMP, "Cache dump...");
        }

        private void reDataTopLeft_Enter( object sender, EventArgs e )
        {
            reDataTopLeft.bHasFocus = true;
        }

        /// <summary>
        /// Steps one page back, and any index other than 1 goes to page 1. Setting SelectedIndex
        /// passes through tcWizard_Selecting, which may cancel the change.
        /// </summary>
        private void bnBack_Click(object sender, EventArgs e)
        {
            switch ( tcWizard.SelectedIndex )
            {
                case 1:
                    tcWizard.SelectedIndex = 0;
                    break;

                case 2:
                default:
                    tcWizard.SelectedIndex = 1;
                    break;
            }
        }

        private void bnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// UpdateSlice runs first so that the last page's edits reach the slice. Calculation mode,
        /// cursor, cache input handling and screen updating are switched for rendering and restored
        /// in reverse order in finally. The form closes whether Render succeeds or an ExceptionForm
        /// is shown.
        /// </summary>
        private void bnFinish_Click(object sender, EventArgs e)
        {
            this.UpdateSlice();

            Microsoft.Office.Interop.Excel.XlCalculation xlCalcState = m_xlApp.Calculation;
            m_xlApp.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationManual;
            m_xlApp.Cursor = Microsoft.Office.Interop.Excel.XlMousePointer.xlWait;

            m_sCache.SuspendInputHandling = true;
            bool bScreenUpdating = m_xlApp.ScreenUpdating;
            m_xlApp.ScreenUpdating = false;

            try
            {
                m_sSlice.Render();

                if ( this.cbAutoFit.Checked )
                {
                    // Calculation is manual at this point, so Calculate runs first so that AutoFit
                    // sizes the columns to computed values.
                    this.m_xlApp.Calculate();
                    ((Microsoft.Office.Interop.Excel._Worksheet)m_sSlice.rDataCorner.Worksheet).Columns.AutoFit();
                }
            }
            catch (Exception ex)
            {
                ExceptionForm em = new ExceptionForm( ex );
                em.ShowDialog();
            }
            finally
            {
                m_xlApp.ScreenUpdating = bScreenUpdating;
                m_sCache.SuspendInputHandling = false;
                m_xlApp.Cursor = Microsoft.Office.Interop.Excel.XlMousePointer.xlDefault;
                m_xlApp.Calculation = xlCalcState;

                this.Close();
            }
        }

        /// <summary>
        /// Steps one page forward, and any index other than 0 goes to page 2. The change still
        /// passes through tcWizard_Selecting.
        /// </summary>
        private void bnNext_Click(object sender, EventArgs e)
        {
            switch ( tcWizard.SelectedIndex )
            {
                case 0:
                    this.tcWizard.SelectedIndex = 1;
                    break;

                case 1:
                default:
                    this.tcWizard.SelectedIndex = 2;
                    break;
            }
        }

        /// <summary>
        /// Shared by all three radio buttons: it casts the SliceType that the constructor stored in
        /// the sender's Tag.
        /// </summary>
        private void radioButtons_CheckedChanged( object sender, EventArgs e )
        {
            this.m_stType = (SliceType)((RadioButton)sender).Tag;
        }

        /// <summary>
        /// Copies the wizard's selections into m_sSlice. It returns early unless an OLAPOpen row is
        /// selected and either a cube row is selected or m_strCube holds one. A new Slice, and a
        /// new pivot for the member setup control, is made only when none exists yet or the
        /// database id or cube differs. For example, moving between pages with the same database
        /// and cube keeps the members already chosen. Finally the member control's pivot is written
        /// back into the slice.
        /// </summary>
        private void UpdateSlice()
        {
            if ( ( lvOLAPOpens.SelectedItems.Count == 0 ) || ( ( lvOLAPCubes.SelectedItems.Count == 0 ) && ( m_strCube == null ) ) )
            {
                return;
            }

            String strOpen = lvOLAPOpens.SelectedItems[0].Text;
            m_strCube = lvOLAPCubes.SelectedItems.Count > 0 ? lvOLAPCubes.SelectedItems[0].Text : m_strCube;            

            Database dbConn;
            // The selected row's first column is the key into Factory.Databases. If the key is
            // absent, the current slice is kept as it is.
            if ( Factory.Databases.TryGetValue( strOpen, out dbConn ) )
            {
                if ( ( m_sSlice == null ) || ( ( String.Compare( m_sSlice.pPivot.Database.Id, dbConn.Id ) != 0 ) || ( m_sSlice.pPivot.Cube.Id != m_strCube ) ) )
                {
                    m_sSlice = new garroRen.Slice( dbConn, m_strCube );
                    this.ucSliceDimMemberSetup1.pPivot = m_sSlice.pPivot;
                }
            }

            m_sSlice.rOLAPOpen = (Microsoft.Office.Interop.Excel.Range)lvOLAPOpens.SelectedItems[0].Tag;
            m_sSlice.rCube = lvOLAPCubes.SelectedItems.Count > 0 ? (Microsoft.Office.Interop.Excel.Range)lvOLAPCubes.SelectedItems[0].Tag : m_sSlice.rCube;

            // Only the top-left cell of the picked range is stored. If reading it fails, the
            // previous data corner stays.
            if ( reDataTopLeft.SelectedRange != null )
            {
                try
                {
                    m_sSlice.rDataCorner = (Microsoft.Office.Interop.Excel.Range)reDataTopLeft.SelectedRange.Cells[1, 1];
                }
                catch
                {
                }
            }

            m_sSlice.stType = m_stType;
            m_sSlice.pPivot = this.ucSliceDimMemberSetup1.pPivot;
        }

        /// <summary>
        /// Hides this form and shows the connection wizard with this form as its owner.
        /// </summary>
        private void bnCreateOpen_Click( object sender, EventArgs e )
        {
            fmConnectionWizard cfm = new fmConnectionWizard (m_xlApp);
            this.Visible = false;
            cfm.Show( this );
        }

        /// <summary>
        /// The cube wizard gets the selected OLAPOpen range and bStandAlone set to false. Without a
        /// selection an error dialog is shown and this form stays visible.
        /// </summary>
        private void bnCreateCube_Click( object sender, EventArgs e )
        {
            fmCubeWizard cfm = new fmCubeWizard( m_xlApp );
                        
            if ( this.lvOLAPOpens.SelectedItems.Count != 0 )
            {
                cfm.OLAPOpen = (Microsoft.Office.Interop.Excel.Range)lvOLAPOpens.SelectedItems[0].Tag;
                cfm.bStandAlone = false;
                this.Visible = false;
                cfm.Show( this );
            }
            else
            {
                Exception ex = new Exception( "Please specify the OLAPOpen before proceeding." );
                ExceptionForm em = new ExceptionForm( ex );
                em.ShowDialog();
            }
        }

        /// <summary>
        /// Runs on every page change, including those made in code. It first syncs the slice, then
        /// sets up the buttons for the page at SelectedIndex. Any exception, including the
        /// selection checks below, cancels the change and is shown in an ExceptionForm.
        /// </summary>
        private void tcWizard_Selecting( object sender, TabControlCancelEventArgs e )
        {
            try
            {
                UpdateSlice();

                switch ( ((TabControl)sender).SelectedIndex )
                {
                    case 0:
                        bnBack.Enabled = false;
                        bnNext.Enabled = true;
                        reDataTopLeft.bHasFocus = false;

                        if ( m_sSlice != null )
                        {
                            bnFinish.Enabled = m_sSlice.IsValid();
                        }

                        break;

                    case 1:
                        // Entering the type page needs an OLAPOpen row plus a cube, either
                        // selected or held in m_strCube.
                        if ( ( lvOLAPOpens.SelectedItems.Count == 0 ) || ( ( lvOLAPCubes.SelectedItems.Count == 0 ) && ( m_strCube == null ) ) )
                        {
                            throw new Exception( "Please specify the OLAPOpen and Cube before proceeding." );
                        }

                        bnBack.Enabled = true;
                        bnNext.Enabled = true;
                        reDataTopLeft.bHasFocus = true;

                        // On a first slice, the cell below the selected cube cell becomes the
                        // suggested output location if it is empty. Example: with the cube at B2
                        // and B3 blank, B3 is prefilled.
                        if ( this.m_bFirstSlice && 
                            ( ((Microsoft.Office.Interop.Excel.Range)lvOLAPCubes.SelectedItems[0].Tag).get_Offset( 1, 0 ).Value2 == null ) )
                        {
                            reDataTopLeft.SelectedRange = ((Microsoft.Office.Interop.Excel.Range)lvOLAPCubes.SelectedItems[0].Tag).get_Offset( 1, 0 );
                        }

                        if ( m_sSlice != null )
                        {
                            bnFinish.Enabled = m_sSlice.IsValid();
                        }
                        break;

                    default:
                        // The dimension page needs an output location. The member control then
                        // gets the slice's pivot and shows pivot buttons only for the Pivot type.
                        if ( reDataTopLeft.DisplayText.Length == 0 )
                        {
                            throw new Exception( "Please define the output location before proceeding." );
                        }

                        bnBack.Enabled = true;
                        bnNext.Enabled = false;
                        this.lblCube.Text = m_strCube;
                        this.ucSliceDimMemberSetup1.pPivot = m_sSlice.pPivot;
                        this.ucSliceDimMemberSetup1.ShowPivotButtons = m_sSlice.stType == SliceType.Pivot;
                        this.ucSliceDimMemberSetup1.RefreshPivotDisplay();
                        bnFinish.Enabled = m_sSlice.IsValid();

                        reDataTopLeft.bHasFocus = false;

                        break;
                }
            }
            catch ( Exception ex )
            {
                e.Cancel = true;
                ExceptionForm em = new ExceptionForm( ex );
                em.ShowDialog();
            }
        }

        /// <summary>
        /// With no OLAPOpen cells the wizard cannot proceed, so it marks this as a first slice,
        /// hides itself and opens the connection wizard.
        /// </summary>
        private void fmSliceWizard_Shown( object sender, EventArgs e )
        {
            if ( lvOLAPOpens.Items.Count == 0 )
            {
                m_bFirstSlice = true;
                fmConnectionWizard cfm = new fmConnectionWizard( m_xlApp );
                this.Visible = false;
                cfm.Show( this );
            }
        }

        /// <summary>
        /// Rebuilds lvOLAPOpens from API.OpenCells and drops entries whose range can no longer be
        /// read. The do/while pass reads each Value2 only to probe it: when a read throws, that key
        /// is removed and enumeration restarts, since the dictionary has changed. The second pass
        /// iterates a copy so that removals are allowed, and lists each non-empty cell as its value
        /// and key, with the range in Tag. Next stays disabled until a cube row is chosen, and a
        /// lone OLAPOpen is selected automatically.
        /// </summary>
        public void UpdateOLAPOpens()
        {
            Dictionary<String, Microsoft.Office.Interop.Excel.Range> dOLAPOpen = API.OpenCells;

            bnNext.Enabled = false;

            List<ListViewItem> lvis = new List<ListViewItem>();
            Boolean bRemove;
            do
            {
                bRemove = false;
                foreach ( KeyValuePair<String, Microsoft.Office.Interop.Excel.Range> entry in dOLAPOpen )
                {
                    try
                    {
                        bRemove = entry.Value.Value2 != null ? false : false;
                    }
                    catch
                    {
                        dOLAPOpen.Remove( entry.Key );
                        bRemove = true;
                        break;
                    }
                }
            } while ( bRemove );        
                 
            foreach ( KeyValuePair<String, Microsoft.Office.Interop.Excel.Range> entry in new List<KeyValuePair<String, Microsoft.Office.Interop.Excel.Range>>( dOLAPOpen ) )
            {
                try{
                    if ( entry.Value.Value2 != null )
                    {
                        ListViewItem lvi = new ListViewItem( new String[] { (String)entry.Value.Value2, entry.Key } );
                        lvi.Tag = entry.Value;
                        lvis.Add( lvi );
                    }
                }
                catch
                {
                    dOLAPOpen.Remove( entry.Key );
                }
            }
            this.lvOLAPOpens.Items.Clear();
            this.lvOLAPOpens.Items.AddRange(lvis.ToArray());
            // A width of -2 sizes each column to fit both its header and its contents.
            this.lvOLAPOpens.Columns[0].Width = -2;
            this.lvOLAPOpens.Columns[1].Width = -2;

            if ( this.lvOLAPOpens.Items.Count == 1 )
            {
                this.lvOLAPOpens.Items[0].Selected = true;
            }
        }

        private void lvOLAPOpens_SelectedIndexChanged( object sender, EventArgs e )
        {
            if ( lvOLAPOpens.SelectedItems.Count > 0 )
            {
                UpdateOLAPCubes();
            }
        }

        /// <summary>
        /// Lists the cube cells recorded under the selected OLAPOpen's name, using the same
        /// probe-and-remove passes as UpdateOLAPOpens. It clears m_strCube and the list first, and
        /// if the name has no entry the list stays empty. The first cube row is then selected,
        /// which enables Next through lvOLAPCubes_SelectedIndexChanged.
        /// </summary>
        public void UpdateOLAPCubes()
        {
            m_strCube = null;
            this.lvOLAPCubes.Items.Clear();

            Dictionary<String, Dictionary<String, Microsoft.Office.Interop.Excel.Range>> dcbCube = API.DatabaseCubeCells;
            if ( dcbCube.ContainsKey( lvOLAPOpens.SelectedItems[0].Text ) )
            {
                List<ListViewItem> lvis = new List<ListViewItem>();
                Boolean bRemove;
                do
                {
                    bRemove = false;
                    foreach ( KeyValuePair<String, Microsoft.Office.Interop.Excel.Range> entry in dcbCube[lvOLAPOpens.SelectedItems[0].Text] )
                    {
                        try
                        {
                            bRemove = entry.Value.Value2 != null ? false : false;
                        }
                        catch
                        {
                            dcbCube[lvOLAPOpens.SelectedItems[0].Text].Remove( entry.Key );
                            bRemove = true;
                            break;
                        }
                    }
                } while ( bRemove );        

                foreach ( KeyValuePair<String, Microsoft.Office.Interop.Excel.Range> entry in new List<KeyValuePair<String, Microsoft.Office.Interop.Excel.Range>>( dcbCube[lvOLAPOpens.SelectedItems[0].Text] ) )
                {
                    try
                    {
                        if ( entry.Value.Value2 != null )
                        {
                            ListViewItem lvi = new ListViewItem( new String[] { (String)entry.Value.Value2, entry.Key } );
                            lvi.Tag = entry.Value;
                            lvis.Add( lvi );
                        }
                    }
                    catch
                    {
                        dcbCube[lvOLAPOpens.SelectedItems[0].Text].Remove( entry.Key );
                    }
                }

                lvOLAPCubes.Items.AddRange( lvis.ToArray() );
                this.lvOLAPCubes.Columns[0].Width = -2;
                this.lvOLAPCubes.Columns[1].Width = -2;

                if ( this.lvOLAPCubes.Items.Count > 0 )
                {
                    this.lvOLAPCubes.Items[0].Selected = true;
                }
            }            
        }

        /// <summary>
        /// Goes straight on to the cube wizard when exactly one OLAPOpen is selected but no cube
        /// cells are recorded at all. Otherwise it shows this form again.
        /// </summary>
        public void ConnectionWizardClosed()
        {
            if ( ( this.lvOLAPOpens.SelectedItems.Count == 1 ) && ( API.DatabaseCubeCells.Count == 0 ) )
            {
                fmCubeWizard cfm = new fmCubeWizard( m_xlApp );                

                cfm.OLAPOpen = (Microsoft.Office.Interop.Excel.Range)lvOLAPOpens.SelectedItems[0].Tag;
                cfm.bStandAlone = false;

                cfm.Show( this );
            }
            else
            {
                this.Show();
            }
        }

        /// <summary>
        /// Enables Next only when exactly one cube row is selected; a later deselection does not
        /// disable it again.
        /// </summary>
        private void lvOLAPCubes_SelectedIndexChanged( object sender, EventArgs e )
        {
            if ( this.lvOLAPCubes.SelectedItems.Count == 1 )
            {
                this.bnNext.Enabled = true;
            }
        }

        /// <summary>
        /// Catches the system-menu command added in fmSliceWizard_Load and opens a dump view of
        /// Factory.Databases.List without passing that message to the base handler. All other
        /// messages go to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SYSCOMMAND)
            {
                IntPtr iptrParam = m.WParam;
                int id = iptrParam.ToInt32();
                if (id == IDM_CACHE_DUMP)
                {
                    fmDumpView fmDV = new fmDumpView(Factory.Databases.List);
                    fmDV.Show(this);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the tab pages in the order connection, slice type, dimension setup, which fixes
        /// the SelectedIndex values 0, 1 and 2 used above. It also wires the list, button, radio
        /// and tab events to their handlers. rbPivot is checked before its handler is attached, and
        /// Back and Finish start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcWizard = new System.Windows.Forms.TabControl();
            this.tpConnection = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lvOLAPCubes = new System.Windows.Forms.ListView();
            this.label3 = new System.Windows.Forms.Label();
            this.lvOLAPOpens = new System.Windows.Forms.ListView();
            this.label4 = new System.Windows.Forms.Label();
            this.bnCreateOpen = new System.Windows.Forms.Button();
            this.bnCreateCube = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tpType = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbRW = new System.Windows.Forms.RadioButton();
            this.rbTable = new System.Windows.Forms.RadioButton();
            this.rbPivot = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.reDataTopLeft = new ucRefEdit();
            this.tpDimSetup = new System.Windows.Forms.TabPage();
            this.lblCube = new System.Windows.Forms.Label();
            this.ucSliceDimMemberSetup1 = new selroTo.Windows.Forms.ucSliceDimMemberSetup();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bnCancel = new System.Windows.Forms.Button();
            this.bnBack = new System.Windows.Forms.Button();
            this.bnNext = new System.Windows.Forms.Button();
            this.bnFinish = new System.Windows.Forms.Button();
            this.cbAutoFit = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.PictureBox pictureBox2 = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.ColumnHeader chConnection = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader chOpenLocation = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader chCube = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader chCubeLocation = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            this.tcWizard.SuspendLayout();
            this.tpConnection.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tpType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tpDimSetup.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.ForeColor = System.Drawing.Color.FromArgb(118, 133, 218);
            label5.Location = new System.Drawing.Point(59, 33);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(258, 13);
            label5.TabIndex = 42;
            label5.Text = "Specify the desired dimension selections and options.";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label6.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            label6.Location = new System.Drawing.Point(58, 9);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(259, 22);
            label6.TabIndex = 41;
            label6.Text = "Specify Dimension Settings for";
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Resources.selectSlice_icon;
            pictureBox2.Location = new System.Drawing.Point(13, 8);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(39, 38);
            pictureBox2.TabIndex = 44;
            pictureBox2.TabStop = false;
            // 
            // column headers
            // 
            chConnection.Text = "Connection";
            chOpenLocation.Text = "Location";
            chCube.Text = "Cube";
            chCubeLocation.Text = "Location";
            // 
            // tcWizard
            // 
            this.tcWizard.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tcWizard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tcWizard.Controls.Add(this.tpConnection);
            this.tcWizard.Controls.Add(this.tpType);
            this.tcWizard.Controls.Add(this.tpDimSetup);
            this.tcWizard.Location = new System.Drawing.Point(0, 0);
            this.tcWizard.Multiline = true;
            this.tcWizard.Name = "tcWizard";
            this.tcWizard.SelectedIndex = 0;
            this.tcWizard.Size = new System.Drawing.Size(491, 468);
            this.tcWizard.TabIndex = 0;
            this.tcWizard.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcWizard_Selecting);
            // 
            // tpConnection
            // 
            this.tpConnection.Controls.Add(this.tableLayoutPanel1);
            this.tpConnection.Controls.Add(this.pictureBox1);
            this.tpConnection.Controls.Add(this.label2);
            this.tpConnection.Controls.Add(this.label1);
            this.tpConnection.Location = new System.Drawing.Point(23, 4);
            this.tpConnection.Name = "tpConnection";
            this.tpConnection.Size = new System.Drawing.Size(464, 460);
            this.tpConnection.TabIndex = 3;
            this.tpConnection.Text = "Connection";
            this.tpConnection.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lvOLAPCubes, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lvOLAPOpens, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.bnCreateOpen, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.bnCreateCube, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(13, 69);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(439, 383);
            this.tableLayoutPanel1.TabIndex = 45;
            // 
            // lvOLAPCubes
            // 
            this.lvOLAPCubes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            chCube,
            chCubeLocation});
            this.tableLayoutPanel1.SetColumnSpan(this.lvOLAPCubes, 2);
            this.lvOLAPCubes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvOLAPCubes.FullRowSelect = true;
            this.lvOLAPCubes.HideSelection = false;
            this.lvOLAPCubes.Location = new System.Drawing.Point(3, 224);
            this.lvOLAPCubes.MultiSelect = false;
            this.lvOLAPCubes.Name = "lvOLAPCubes";
            this.lvOLAPCubes.Size = new System.Drawing.Size(433, 156);
            this.lvOLAPCubes.TabIndex = 45;
            this.lvOLAPCubes.UseCompatibleStateImageBehavior = false;
            this.lvOLAPCubes.View = System.Windows.Forms.View.Details;
            this.lvOLAPCubes.SelectedIndexChanged += new System.EventHandler(this.lvOLAPCubes_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Location = new System.Drawing.Point(3, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(327, 13);
            this.label3.TabIndex = 39;
            this.label3.Text = "Select existing OLAPOpen formula:";
            // 
            // lvOLAPOpens
            // 
            this.lvOLAPOpens.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            chConnection,
            chOpenLocation});
            this.tableLayoutPanel1.SetColumnSpan(this.lvOLAPOpens, 2);
            this.lvOLAPOpens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvOLAPOpens.FullRowSelect = true;
            this.lvOLAPOpens.HideSelection = false;
            this.lvOLAPOpens.Location = new System.Drawing.Point(3, 29);
            this.lvOLAPOpens.MultiSelect = false;
            this.lvOLAPOpens.Name = "lvOLAPOpens";
            this.lvOLAPOpens.Size = new System.Drawing.Size(433, 155);
            this.lvOLAPOpens.TabIndex = 44;
            this.lvOLAPOpens.UseCompatibleStateImageBehavior = false;
            this.lvOLAPOpens.View = System.Windows.Forms.View.Details;
            this.lvOLAPOpens.SelectedIndexChanged += new System.EventHandler(this.lvOLAPOpens_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label4.Location = new System.Drawing.Point(3, 208);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(327, 13);
            this.label4.TabIndex = 40;
            this.label4.Text = "Select existing OLAPCube formula:";
            // 
            // bnCreateOpen
            // 
            this.bnCreateOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnCreateOpen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnCreateOpen.FlatAppearance.BorderSize = 0;
            this.bnCreateOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnCreateOpen.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnCreateOpen.Image = Resources.bg_btn_y_99;
            this.bnCreateOpen.Location = new System.Drawing.Point(336, 3);
            this.bnCreateOpen.Name = "bnCreateOpen";
            this.bnCreateOpen.Size = new System.Drawing.Size(100, 20);
            this.bnCreateOpen.TabIndex = 42;
            this.bnCreateOpen.Text = "Define New...";
            this.bnCreateOpen.UseVisualStyleBackColor = true;
            this.bnCreateOpen.Click += new System.EventHandler(this.bnCreateOpen_Click);
            // 
            // bnCreateCube
            // 
            this.bnCreateCube.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnCreateCube.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnCreateCube.FlatAppearance.BorderSize = 0;
            this.bnCreateCube.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnCreateCube.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnCreateCube.Image = Resources.bg_btn_y_99;
            this.bnCreateCube.Location = new System.Drawing.Point(336, 198);
            this.bnCreateCube.Name = "bnCreateCube";
            this.bnCreateCube.Size = new System.Drawing.Size(100, 20);
            this.bnCreateCube.TabIndex = 43;
            this.bnCreateCube.Text = "Define Cube...";
            this.bnCreateCube.UseVisualStyleBackColor = true;
            this.bnCreateCube.Click += new System.EventHandler(this.bnCreateCube_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.SelectCubesAndDimensions_icon;
            this.pictureBox1.Location = new System.Drawing.Point(13, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(39, 38);
            this.pictureBox1.TabIndex = 37;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.FromArgb(118, 133, 218);
            this.label2.Location = new System.Drawing.Point(58, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 33);
            this.label2.TabIndex = 36;
            this.label2.Text = "Specify the existing connection.  Then select the cube for the desired slice.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.label1.Location = new System.Drawing.Point(57, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 22);
            this.label1.TabIndex = 35;
            this.label1.Text = "Specify Database and Cube";
            // 
            // tpType
            // 
            this.tpType.Controls.Add(this.cbAutoFit);
            this.tpType.Controls.Add(this.groupBox1);
            this.tpType.Controls.Add(this.label7);
            this.tpType.Controls.Add(this.label8);
            this.tpType.Controls.Add(this.label9);
            this.tpType.Controls.Add(this.pictureBox3);
            this.tpType.Controls.Add(this.reDataTopLeft);
            this.tpType.Location = new System.Drawing.Point(23, 4);
            this.tpType.Name = "tpType";
            this.tpType.Padding = new System.Windows.Forms.Padding(3);
            this.tpType.Size = new System.Drawing.Size(464, 460);
            this.tpType.TabIndex = 1;
            this.tpType.Text = "Slice Type";
            this.tpType.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbRW);
            this.groupBox1.Controls.Add(this.rbTable);
            this.groupBox1.Controls.Add(this.rbPivot);
            this.groupBox1.Location = new System.Drawing.Point(55, 95);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(388, 175);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Slice Formula";
            // 
            // rbRW
            // 
            this.rbRW.Location = new System.Drawing.Point(23, 109);
            this.rbRW.Name = "rbRW";
            this.rbRW.Size = new System.Drawing.Size(244, 38);
            this.rbRW.TabIndex = 2;
            this.rbRW.Text = "ReadWrite - allows finest control over location and members, but slower performace";
            this.rbRW.UseVisualStyleBackColor = true;
            this.rbRW.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // rbTable
            // 
            this.rbTable.Location = new System.Drawing.Point(23, 68);
            this.rbTable.Name = "rbTable";
            this.rbTable.Size = new System.Drawing.Size(244, 38);
            this.rbTable.TabIndex = 1;
            this.rbTable.Text = "Table - allows better control over row/column members without decreased performance";
            this.rbTable.UseVisualStyleBackColor = true;
            this.rbTable.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // rbPivot
            // 
            this.rbPivot.Checked = true;
            this.rbPivot.Location = new System.Drawing.Point(23, 24);
            this.rbPivot.Name = "rbPivot";
            this.rbPivot.Size = new System.Drawing.Size(244, 34);
            this.rbPivot.TabIndex = 0;
            this.rbPivot.TabStop = true;
            this.rbPivot.Text = "Pivot - allows control of constraints and row/column display";
            this.rbPivot.UseVisualStyleBackColor = true;
            this.rbPivot.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(53, 306);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(196, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Select cell to output meta and fact data:";
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.FromArgb(118, 133, 218);
            this.label8.Location = new System.Drawing.Point(52, 33);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(300, 47);
            this.label8.TabIndex = 32;
            this.label8.Text = "Specify the formula used to display the slice. Then Select the cell  location for the slice.  The cell selected will be the top-left corner.";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.label9.Location = new System.Drawing.Point(51, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(271, 22);
            this.label9.TabIndex = 31;
            this.label9.Text = "Specify Slice Type and Location";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Resources.selectSlice_icon;
            this.pictureBox3.Location = new System.Drawing.Point(6, 8);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(39, 38);
            this.pictureBox3.TabIndex = 33;
            this.pictureBox3.TabStop = false;
            // 
            // reDataTopLeft
            // 
            this.reDataTopLeft.bChanging = false;
            this.reDataTopLeft.bDirty = false;
            this.reDataTopLeft.bHasFocus = true;
            this.reDataTopLeft.DisplayText = "";
            this.reDataTopLeft.Location = new System.Drawing.Point(55, 322);
            this.reDataTopLeft.Name = "reDataTopLeft";
            this.reDataTopLeft.SelectedRange = null;
            this.reDataTopLeft.Size = new System.Drawing.Size(388, 20);
            this.reDataTopLeft.TabIndex = 34;
            this.reDataTopLeft.xlApp = null;
            this.reDataTopLeft.Enter += new System.EventHandler(this.reDataTopLeft_Enter);
            // 
            // tpDimSetup
            // 
            this.tpDimSetup.Controls.Add(pictureBox2);
            this.tpDimSetup.Controls.Add(this.lblCube);
            this.tpDimSetup.Controls.Add(label5);
            this.tpDimSetup.Controls.Add(label6);
            this.tpDimSetup.Controls.Add(this.ucSliceDimMemberSetup1);
            this.tpDimSetup.Location = new System.Drawing.Point(23, 4);
            this.tpDimSetup.Name = "tpDimSetup";
            this.tpDimSetup.Size = new System.Drawing.Size(464, 460);
            this.tpDimSetup.TabIndex = 2;
            this.tpDimSetup.Text = "Dimension Setup";
            this.tpDimSetup.UseVisualStyleBackColor = true;
            // 
            // lblCube
            // 
            this.lblCube.AutoSize = true;
            this.lblCube.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCube.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.lblCube.Location = new System.Drawing.Point(314, 9);
            this.lblCube.Name = "lblCube";
            this.lblCube.Size = new System.Drawing.Size(90, 22);
            this.lblCube.TabIndex = 43;
            this.lblCube.Text = "'MyCube'";
            // 
            // ucSliceDimMemberSetup1
            // 
            this.ucSliceDimMemberSetup1.Location = new System.Drawing.Point(13, 67);
            this.ucSliceDimMemberSetup1.Name = "ucSliceDimMemberSetup1";
            this.ucSliceDimMemberSetup1.pPivot = null;
            this.ucSliceDimMemberSetup1.Size = new System.Drawing.Size(449, 376);
            this.ucSliceDimMemberSetup1.TabIndex = 40;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.bnCancel);
            this.panel1.Controls.Add(this.bnBack);
            this.panel1.Controls.Add(this.bnNext);
            this.panel1.Controls.Add(this.bnFinish);
            this.panel1.Location = new System.Drawing.Point(-9, 462);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(506, 58);
            this.panel1.TabIndex = 1;
            // 
            // bnCancel
            // 
            this.bnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnCancel.BackgroundImage = Resources.bg_btn_80;
            this.bnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.bnCancel.FlatAppearance.BorderSize = 0;
            this.bnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnCancel.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.bnCancel.Location = new System.Drawing.Point(106, 12);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(80, 23);
            this.bnCancel.TabIndex = 21;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // bnBack
            // 
            this.bnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnBack.BackgroundImage = Resources.bg_btn_80;
            this.bnBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnBack.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnBack.Enabled = false;
            this.bnBack.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.bnBack.FlatAppearance.BorderSize = 0;
            this.bnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnBack.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.bnBack.Location = new System.Drawing.Point(20, 12);
            this.bnBack.Name = "bnBack";
            this.bnBack.Size = new System.Drawing.Size(80, 23);
            this.bnBack.TabIndex = 20;
            this.bnBack.Text = "<< Back";
            this.bnBack.UseVisualStyleBackColor = true;
            this.bnBack.Click += new System.EventHandler(this.bnBack_Click);
            // 
            // bnNext
            // 
            this.bnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnNext.BackgroundImage = Resources.bg_btn_80;
            this.bnNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnNext.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnNext.FlatAppearance.BorderSize = 0;
            this.bnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnNext.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.bnNext.Location = new System.Drawing.Point(403, 12);
            this.bnNext.Name = "bnNext";
            this.bnNext.Size = new System.Drawing.Size(80, 23);
            this.bnNext.TabIndex = 19;
            this.bnNext.Text = "Next >>";
            this.bnNext.UseVisualStyleBackColor = true;
            this.bnNext.Click += new System.EventHandler(this.bnNext_Click);
            // 
            // bnFinish
            // 
            this.bnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnFinish.BackgroundImage = Resources.bg_btn_80;
            this.bnFinish.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnFinish.Enabled = false;
            this.bnFinish.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.bnFinish.FlatAppearance.BorderSize = 0;
            this.bnFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnFinish.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnFinish.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.bnFinish.Location = new System.Drawing.Point(317, 12);
            this.bnFinish.Name = "bnFinish";
            this.bnFinish.Size = new System.Drawing.Size(80, 23);
            this.bnFinish.TabIndex = 18;
            this.bnFinish.Text = "Finish";
            this.bnFinish.UseVisualStyleBackColor = true;
            this.bnFinish.Click += new System.EventHandler(this.bnFinish_Click);
            // 
            // cbAutoFit
            // 
            this.cbAutoFit.AutoSize = true;
            this.cbAutoFit.Location = new System.Drawing.Point(55, 372);
            this.cbAutoFit.Name = "cbAutoFit";
            this.cbAutoFit.Size = new System.Drawing.Size(172, 17);
            this.cbAutoFit.TabIndex = 37;
            this.cbAutoFit.Text = "Calculate and AutoFit on Finish";
            this.cbAutoFit.UseVisualStyleBackColor = true;
            // 
            // fmSliceWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(487, 510);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tcWizard);
            this.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmSliceWizard";
            this.ShowInTaskbar = false;
            this.Text = "selroTo Excel Slice Wizard";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.fmSliceWizard_Load);
            this.Shown += new System.EventHandler(this.fmSliceWizard_Shown);
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            this.tcWizard.ResumeLayout(false);
            this.tpConnection.ResumeLayout(false);
            this.tpConnection.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tpType.ResumeLayout(false);
            this.tpType.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tpDimSetup.ResumeLayout(false);
            this.tpDimSetup.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
