/*
 * Gives the Builder two buttons. One opens a folder export form. The other lets the user pick one
 * .cls or .clc file and runs it through a new export form, showing any error from that run in a
 * message box.
 */
using Equations4;
using System;
using System.Windows.Forms;

namespace Builder {
    /// <summary>
    /// The Builder's main window, in its plainest form: it reaches the two export jobs, the export of a
    /// folder (TEntArchitectExportForm) and the export of one chosen file (ProcessFile).
    /// </summary>
    public class MainForm : Form {
        private readonly eCheckType CheckType;
        private Button BTN_ExportFolder;
        private Button BTN_ExportFile;
        private OpenFileDialog OFD = new OpenFileDialog();

        public MainForm( eCheckType CheckType ) {
            this.CheckType = CheckType;
            InitializeComponent();
        }

        private void BTN_ExportFolder_Click( object sender, EventArgs e ) {
            new TEntArchitectExportForm().Show( this );
        }

        private void BTN_ExportFile_Click( object sender, EventArgs e ) {
            // Cancelling the file dialog returns before any export form is created.
            if( OFD.ShowDialog() != DialogResult.OK )
                return;
            // The export form shows the log of the single file.
            TEntArchitectExportForm ExportForm = new TEntArchitectExportForm();
            ExportForm.Show( this );
            try {
                ExportForm.ProcessFile( OFD.FileName );
            } catch( Exception ex ) {
                // After a failed run the export form stays open and only the exception message is
                // shown.
                MessageBox.Show( ex.Message );
            }
        }

        /// <summary>
        /// Both buttons dock at the top, and the one added last (folder) is docked first, so it
        /// sits above the file button. The 60-pixel client height fits the two 30-pixel buttons
        /// exactly.
        /// </summary>
        private void InitializeComponent() {
            this.BTN_ExportFolder = new System.Windows.Forms.Button();
            this.BTN_ExportFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.BTN_ExportFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.BTN_ExportFolder.Name = "BTN_ExportFolder";
            this.BTN_ExportFolder.Size = new System.Drawing.Size( 300, 30 );
            this.BTN_ExportFolder.Text = "Export folder to C#...";
            this.BTN_ExportFolder.Click += new System.EventHandler( this.BTN_ExportFolder_Click );
            this.BTN_ExportFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.BTN_ExportFile.Name = "BTN_ExportFile";
            this.BTN_ExportFile.Size = new System.Drawing.Size( 300, 30 );
            this.BTN_ExportFile.Text = "Export file to C#...";
            this.BTN_ExportFile.Click += new System.EventHandler( this.BTN_ExportFile_Click );
            this.OFD.Filter = "Calculations (*.cls;*.clc)|*.cls;*.clc";
            this.ClientSize = new System.Drawing.Size( 300, 60 );
            this.Controls.Add( this.BTN_ExportFile );
            this.Controls.Add( this.BTN_ExportFolder );
            this.Name = "MainForm";
            this.Text = "Builder";
            this.ResumeLayout( false );
        }
    }
}
