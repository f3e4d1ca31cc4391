/*
 * Sets up Windows Forms, reads two command-line switches, then initialises licence protection
 * along one of three paths: SimpleInit when IsTenDukeLicence() returns 1, otherwise InitRemote
 * when a remote address was given, else InitFull. Any exception there, or a BuilderLicence of
 * no_licence, ends the program before MainForm is shown. The release call at each exit follows the
 * same IsTenDukeLicence() test as initialisation, so Release and ReleaseLicence each pair with
 * their own branch.
 */
using Equations4;
using Tortetra.ALRILIX.Framework.Protection;
using System;
using System.Windows.Forms;
namespace Builder {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault( false );
            Loader.IsConst_Allowed = false;
            // Working directory becomes the executable's folder, so relative paths used
            // afterwards, such as "DesignForms.cms", resolve there.
            System.IO.Directory.SetCurrentDirectory( System.IO.Path.GetDirectoryName( Application.ExecutablePath ) );

            //If shell is invoked we need to know it
            eCheckType CheckType = eCheckType.eBuild;

            try {
                String[] args = System.Environment.GetCommandLineArgs();
                String remoteAddr = "";
                foreach( String item in args ) {
                    // Character 0 is skipped as a switch prefix and "remote" is matched
                    // case-insensitively.
                    if( item.Length >= 7 && item.ToLower().Substring( 1, 6 ).Equals( "remote" ) ) {
                        // Skips the prefix, the six letters and one separator, so "/remote:host"
                        // yields "host".
                        remoteAddr = item.Substring( 8 );
                    }
                    // Exact, case-sensitive match; it selects the mode passed to MainForm.
                    if( item.Equals( "ResultShell" ) ) {
                        CheckType = eCheckType.eResultShell;
                    }
                }


                if( DefenderBind.IsTenDukeLicence() == 1 ) {
                    DefenderBind.SimpleInit( args );
                } else {
                    if( remoteAddr.Length == 0 )
                        DefenderBind.InitFull( DefenderBind.eProtectionType.automatic, null, "DForm", null, "DesignForms.cms" );
                    else {
                        DefenderBind.InitRemote( remoteAddr );
                    }
                }
            } catch {
                // Any exception from argument parsing or initialisation lands here; after offering
                // protection settings or a message the program exits without a form.
                if( DefenderBind.IsTenDukeLicence() != 1 ) {
                    DefenderBind.CallProtectionSettings( DefenderBind.eLockManMode.full_mode );
                } else {
                    MessageBox.Show( Strings.Messages.LicenceError );
                }
                return;
            }

            // With no builder licence the user may open protection settings, the licence is
            // released with errors ignored, and the program exits.
            if( DefenderBind.BuilderLicence == DefenderBind.eBuilderLicence.no_licence ) {
                if( DefenderBind.IsTenDukeLicence() != 1 ) {
                    if( MessageBox.Show( Strings.Messages.InvalidLicence, null, MessageBoxButtons.YesNo ) == DialogResult.Yes )
                        DefenderBind.CallProtectionSettings( DefenderBind.eLockManMode.full_mode );
                } else {
                    MessageBox.Show( Strings.Messages.LicenceError );
                }


                try {
                    if( DefenderBind.IsTenDukeLicence() != 1 ) {
                        DefenderBind.Release();
                    } else {
                        DefenderBind.ReleaseLicence();
                    }
                } catch {
                }
                return;
            }

            // Run blocks until the main form closes, so release happens only after the user is
            // done.
            Application.Run( new MainForm( CheckType ) );

            if( DefenderBind.IsTenDukeLicence() != 1 ) {
                DefenderBind.Release();
            } else {
                DefenderBind.ReleaseLicence();
            }
        }
    }
}
