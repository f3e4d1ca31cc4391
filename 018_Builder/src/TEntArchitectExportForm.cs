/*
 * Turns calculation files into one C# source text. Export walks the chosen folder depth-first,
 * subfolders before files, picking either *.cls or *.clc files. Each .cls is first compiled by the
 * shared TCalcEditor and saved as a .CLC beside it. Every .CLC is then loaded as a TCalculation
 * and passed to CompileHelper.GetEntArchitectCode with a class name and namespace built from its
 * path; the results are appended to one StringBuilder and written out. RootDir must be set before
 * the per-file step because both the log text and the namespace are derived from it.
 */
using Equations4;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Builder {
    public class TEntArchitectExportForm : Form {
        /// <summary>
        /// Created anew for each export run and reused by Compile for every .cls file of that run.
        /// </summary>
        private CalcEditor.TCalcEditor CalcEditor;
        private Button BTN_Browse;
        private System.Windows.Forms.FolderBrowserDialog FBD = new FolderBrowserDialog();
        private System.ComponentModel.IContainer components = null;
        private DirectoryInfo RootDir;
        private TextBox Log;
        private CheckBox CHB_UseCLS;
        private GroupBox groupBox2;
        private CheckBox CHB_ExportVars;
        private GroupBox groupBox3;
        private TextBox TB_Folder;
        private Label L_Log;
        private Panel PanelBTN;
        private Button BTN_Export;
        private Panel PanelLog;

        public TEntArchitectExportForm() {
            InitializeComponent();
            // The chained assignment gives the box and the folder dialog the same starting folder.
            FBD.SelectedPath = TB_Folder.Text = Constants.PublicDataFolder;
        }

        private void BTN_Browse_Click( object sender, EventArgs e ) {
            if( FBD.ShowDialog() == DialogResult.OK ) {
                TB_Folder.Text = FBD.SelectedPath;
            }
        }

        private void BTN_Export_Click( object sender, EventArgs e ) {
            try {
                WriteLine( "Export started..." );

                //Create new instance of calculation editor
                this.CalcEditor = new CalcEditor.TCalcEditor();

                //The whole code will be processed recursivelly
                StringBuilder SB = new StringBuilder();
                RootDir = new DirectoryInfo( TB_Folder.Text );
                ProcessFolder( SB, RootDir, CHB_UseCLS.Checked );

                //Save content to the file
                string FileName = Path.Combine( TB_Folder.Text, "EnterpriseArchitect.cs" );
                // Errors inside ProcessFile are caught per file, so this file is written even when
                // some inputs failed; File.WriteAllText replaces any existing file.
                File.WriteAllText( FileName, SB.ToString() );
                WriteLine( "" );
                WriteLine( string.Format( Strings.Messages.EntArchitectExportSuccessfull, FileName ) );
            } catch( Exception ex ) {
                MessageBox.Show( ex.Message );
            }
        }

        /// <summary>
        /// Single-file variant: the file's own directory becomes RootDir, so its namespace is just
        /// that directory's name, and the output lands beside the input with a .cs extension.
        /// </summary>
        public void ProcessFile( string Filename ) {
            this.CalcEditor = new CalcEditor.TCalcEditor();
            StringBuilder SB = new StringBuilder();
            RootDir = new System.IO.FileInfo( Filename ).Directory;
            ProcessFile( SB, new System.IO.FileInfo( Filename ) );
            File.WriteAllText( System.IO.Path.ChangeExtension( Filename, ".cs" ), SB.ToString() );
        }

        private void ProcessFolder( StringBuilder SB, DirectoryInfo Root, bool UseCLS ) {
            foreach( System.IO.DirectoryInfo Dir in Root.GetDirectories() ) {
                ProcessFolder( SB, Dir, UseCLS );
            }
            // Only one extension is read per run; in CLS mode .clc files are reached only through
            // compiling their .cls sources.
            foreach( FileInfo FI in Root.GetFiles( UseCLS ? "*.cls" : "*.clc" ) ) {
                ProcessFile( SB, FI );
            }
        }

        private void ProcessFile( StringBuilder SB, FileInfo FI ) {
            WriteLine( "Processing file '" + FI.FullName.Replace( RootDir.Parent.FullName, "" ) + "'" );

            try {
                //Try to compile code file
                if( Path.GetExtension( FI.FullName ).ToUpper() == ".CLS" )
                    if( !Compile( FI.FullName ) )
                        return;

                // Example: root C:\Data\Calcs and file C:\Data\Calcs\Sub A\x.cls give class "x"
                // and namespace "Calcs.SubˑA", since only the root's parent path is stripped.
                TCalculation Calc = new TCalculation( Path.ChangeExtension( FI.FullName, ".CLC" ), null );

                //We can not use '.' and ' ' symbols in code. Convert them to special symbols
                String ClassName = NormName( Path.GetFileNameWithoutExtension( FI.FullName ) );
                // NormName runs before the path separator becomes '.', so dots in folder names never add
                // namespace levels.
                String NameSpace = NormName( Path.GetDirectoryName( FI.FullName ).Replace( RootDir.Parent.FullName + Path.DirectorySeparatorChar, "" ) ).Replace( Path.DirectorySeparatorChar, '.' );

                //Calculation is compiled, get content and append it to the file
                SB.AppendLine( CompileHelper.GetEntArchitectCode( Calc, ClassName, NameSpace, CHB_ExportVars.Checked ) );
                WriteLine( "Finished successfully." );
            } catch( Exception ex ) {
                WriteLine( "An error occured: " + ex.Message );
            }

            WriteLine( "" );
        }

        /// <summary>
        /// Returns true only when compilation reports zero errors; FileName is set to the .CLC path
        /// first so SaveCLC writes beside the source.
        /// </summary>
        private bool Compile( string CLS ) {
            this.CalcEditor.Clear();
            this.CalcEditor.LoadCLS( CLS, null );
            var Errors = this.CalcEditor.Compile( false, false );
            if( Errors.Count == 0 ) {
                this.CalcEditor.FileName = Path.ChangeExtension( CLS, ".CLC" );
                this.CalcEditor.SaveCLC( false );
                WriteLine( "Compiled successfully" );
                return true;
            } else {
                WriteLine( Errors.Count.ToString() + " error(s) occured in source file:" );
                foreach( var Err in Errors ) {
                    WriteLine( "  " + Err.Message );
                }
                WriteLine( "Compilation failed" );
                WriteLine( "" );
                return false;
            }
        }

        /// <summary>
        /// Space, plus, minus and dot all become the same character, so "Load-Case 1.2" becomes
        /// "LoadˑCaseˑ1ˑ2".
        /// </summary>
        private string NormName( string Name ) {
            return Name.Replace( " ", "ˑ" )
                .Replace( "+", "ˑ" )
                .Replace( "-", "ˑ" )
                .Replace( ".", "ˑ" );
        }

        /// <summary>
        /// Appends CRLF so each message takes its own line in the multiline log box.
        /// </summary>
        private void WriteLine( string Msg ) {
            Log.AppendText( Msg + "\r\n" );
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.BTN_Browse = new System.Windows.Forms.Button();
            this.Log = new System.Windows.Forms.TextBox();
            this.CHB_UseCLS = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.CHB_ExportVars = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.TB_Folder = new System.Windows.Forms.TextBox();
            this.L_Log = new System.Windows.Forms.Label();
            this.PanelBTN = new System.Windows.Forms.Panel();
            this.BTN_Export = new System.Windows.Forms.Button();
            this.PanelLog = new System.Windows.Forms.Panel();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.PanelBTN.SuspendLayout();
            this.PanelLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // BTN_Browse
            // 
            this.BTN_Browse.Dock = System.Windows.Forms.DockStyle.Right;
            this.BTN_Browse.Location = new System.Drawing.Point( 413, 23 );
            this.BTN_Browse.Name = "BTN_Browse";
            this.BTN_Browse.Size = new System.Drawing.Size( 25, 22 );
            this.BTN_Browse.TabIndex = 1;
            this.BTN_Browse.Text = "...";
            this.BTN_Browse.UseVisualStyleBackColor = true;
            this.BTN_Browse.Click += new System.EventHandler( this.BTN_Browse_Click );
            // 
            // Log
            // 
            this.Log.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Log.Location = new System.Drawing.Point( 0, 25 );
            this.Log.Multiline = true;
            this.Log.Name = "Log";
            this.Log.ReadOnly = true;
            this.Log.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Log.Size = new System.Drawing.Size( 448, 339 );
            this.Log.TabIndex = 1;
            // 
            // CHB_UseCLS
            // 
            this.CHB_UseCLS.AutoSize = true;
            this.CHB_UseCLS.Checked = true;
            this.CHB_UseCLS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CHB_UseCLS.Dock = System.Windows.Forms.DockStyle.Top;
            this.CHB_UseCLS.Location = new System.Drawing.Point( 10, 23 );
            this.CHB_UseCLS.Name = "CHB_UseCLS";
            this.CHB_UseCLS.Size = new System.Drawing.Size( 428, 17 );
            this.CHB_UseCLS.TabIndex = 1;
            this.CHB_UseCLS.Text = "Use CLS files for export (CLS files will be automatically compiled to CLC)";
            this.CHB_UseCLS.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.CHB_ExportVars );
            this.groupBox2.Controls.Add( this.CHB_UseCLS );
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point( 0, 55 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding( 10 );
            this.groupBox2.Size = new System.Drawing.Size( 448, 65 );
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Export settings";
            // 
            // CHB_ExportVars
            // 
            this.CHB_ExportVars.AutoSize = true;
            this.CHB_ExportVars.Dock = System.Windows.Forms.DockStyle.Top;
            this.CHB_ExportVars.Location = new System.Drawing.Point( 10, 40 );
            this.CHB_ExportVars.Name = "CHB_ExportVars";
            this.CHB_ExportVars.Size = new System.Drawing.Size( 428, 17 );
            this.CHB_ExportVars.TabIndex = 2;
            this.CHB_ExportVars.Text = "Export CLC variables";
            this.CHB_ExportVars.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add( this.TB_Folder );
            this.groupBox3.Controls.Add( this.BTN_Browse );
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point( 0, 0 );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding( 10 );
            this.groupBox3.Size = new System.Drawing.Size( 448, 55 );
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Exported folder";
            // 
            // TB_Folder
            // 
            this.TB_Folder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TB_Folder.Location = new System.Drawing.Point( 10, 23 );
            this.TB_Folder.Name = "TB_Folder";
            this.TB_Folder.ReadOnly = true;
            this.TB_Folder.Size = new System.Drawing.Size( 403, 20 );
            this.TB_Folder.TabIndex = 2;
            // 
            // L_Log
            // 
            this.L_Log.Dock = System.Windows.Forms.DockStyle.Top;
            this.L_Log.Location = new System.Drawing.Point( 0, 0 );
            this.L_Log.Name = "L_Log";
            this.L_Log.Size = new System.Drawing.Size( 448, 25 );
            this.L_Log.TabIndex = 3;
            this.L_Log.Text = "Export log:";
            this.L_Log.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PanelBTN
            // 
            this.PanelBTN.Controls.Add( this.BTN_Export );
            this.PanelBTN.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelBTN.Location = new System.Drawing.Point( 0, 120 );
            this.PanelBTN.Name = "PanelBTN";
            this.PanelBTN.Padding = new System.Windows.Forms.Padding( 10, 5, 10, 5 );
            this.PanelBTN.Size = new System.Drawing.Size( 448, 35 );
            this.PanelBTN.TabIndex = 3;
            // 
            // BTN_Export
            // 
            this.BTN_Export.Dock = System.Windows.Forms.DockStyle.Right;
            this.BTN_Export.Location = new System.Drawing.Point( 363, 5 );
            this.BTN_Export.Name = "BTN_Export";
            this.BTN_Export.Size = new System.Drawing.Size( 75, 25 );
            this.BTN_Export.TabIndex = 0;
            this.BTN_Export.Text = "Export";
            this.BTN_Export.UseVisualStyleBackColor = true;
            this.BTN_Export.Click += new System.EventHandler( this.BTN_Export_Click );
            // 
            // PanelLog
            // 
            this.PanelLog.Controls.Add( this.Log );
            this.PanelLog.Controls.Add( this.L_Log );
            this.PanelLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelLog.Location = new System.Drawing.Point( 0, 155 );
            this.PanelLog.Name = "PanelLog";
            this.PanelLog.Size = new System.Drawing.Size( 448, 364 );
            this.PanelLog.TabIndex = 4;
            // 
            // TEntArchitectExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 448, 519 );
            this.Controls.Add( this.PanelLog );
            this.Controls.Add( this.PanelBTN );
            this.Controls.Add( this.groupBox2 );
            this.Controls.Add( this.groupBox3 );
            this.Name = "TEntArchitectExportForm";
            this.Text = "TEntArchitectExportForm";
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout( false );
            this.groupBox3.PerformLayout();
            this.PanelBTN.ResumeLayout( false );
            this.PanelLog.ResumeLayout( false );
            this.PanelLog.PerformLayout();
            this.ResumeLayout( false );

        }
        #endregion
    }
}
