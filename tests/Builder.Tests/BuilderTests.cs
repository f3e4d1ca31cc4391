/*
 * Tests a Windows Forms tool that turns calculation files into C# code. Each test builds a fresh
 * temp tree, `Forms/Steel`, so that namespaces can be checked against the folder path. The tests
 * drive controls found by name, then read the generated `.cs` file and the `Log` box. They cover
 * three paths: export of a whole folder, `ProcessFile` on a single file, and the main form's
 * button that opens the export form.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Builder;
using Equations4;
using Xunit;

namespace Builder.Tests
{
    public class BuilderTests
    {
        /// <summary>
        /// `Controls.Find` with `true` searches nested containers too. `Single` throws unless
        /// exactly one control has the name, so a renamed or duplicated control fails the test at
        /// the lookup.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        static string Tree()
        {
            // The random middle folder keeps runs apart. The last segment is named `Forms` because
            // folder export builds the namespace from the path below the temp folder, as
            // `Forms.Steel` at the first assertion shows.
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Forms");
            Directory.CreateDirectory(Path.Combine(root, "Steel"));
            return root;
        }

        [Fact]
        public void FolderExportWritesGoodCalculationsAndLogsFailingOnes()
        {
            string root = Tree();
            File.WriteAllText(Path.Combine(root, "Steel", "Beam 1.cls"), "// beam\nh = 0.5\nm = h * 2\n");
            File.WriteAllText(Path.Combine(root, "Steel", "Bad.cls"), "a = 1\nthis line is no calculation\n");
            using (var form = new TEntArchitectExportForm())
            {
                form.Show();
                Find<TextBox>(form, "TB_Folder").Text = root;
                Find<CheckBox>(form, "CHB_ExportVars").Checked = true;
                Find<Button>(form, "BTN_Export").PerformClick();

                // Folder export writes a single `EnterpriseArchitect.cs` at the chosen root for
                // the whole tree, not one file per calculation.
                string code = File.ReadAllText(Path.Combine(root, "EnterpriseArchitect.cs"));
                Assert.Contains("namespace Forms.Steel {", code);
                // The space in the file name `Beam 1` is expected to come out as the character ˑ,
                // so the class name stays one identifier.
                Assert.Contains("public class Beamˑ1 {", code);
                // With `CHB_ExportVars` ticked, each assignment becomes a public double field
                // whose trailing comment keeps the right-hand side, here `h * 2`.
                Assert.Contains("public double m; // = h * 2", code);
                // `Bad.cls` fails to compile, so nothing of it, not even its name, reaches the
                // output, while `Beam 1.cls` in the same folder is still written.
                Assert.DoesNotContain("Bad", code);
                string log = Find<TextBox>(form, "Log").Text;
                Assert.Contains("Bad.cls(2): cannot read 'this line is no calculation'", log);
                Assert.Contains("Compilation failed", log);
            }
        }

        [Fact]
        public void SingleFileGetsTheNamespaceOfItsFolder()
        {
            // A single file is handled without showing the form. Its `.cs` goes beside the `.cls`,
            // and the namespace is only the immediate folder, `Steel`, not `Forms.Steel`.
            string file = Path.Combine(Tree(), "Steel", "Column.cls");
            File.WriteAllText(file, "n = 4\n");
            using (var form = new TEntArchitectExportForm())
                form.ProcessFile(file);

            string code = File.ReadAllText(Path.ChangeExtension(file, ".cs"));
            Assert.Contains("namespace Steel {", code);
            Assert.Contains("public class Column {", code);

            // A compiled file whose .CLC cannot be saved (a folder holds its name) is logged, not thrown.
            string locked = Path.Combine(Path.GetDirectoryName(file), "Locked.cls");
            File.WriteAllText(locked, "n = 4\n");
            Directory.CreateDirectory(Path.ChangeExtension(locked, ".CLC"));
            using (var form = new TEntArchitectExportForm())
            {
                form.ProcessFile(locked);
                Assert.Contains("An error occured: ", Find<TextBox>(form, "Log").Text);
            }
        }

        [Fact]
        public void MainFormOpensTheExportForm()
        {
            using (var main = new MainForm(eCheckType.eBuild))
            {
                main.Show();
                Find<Button>(main, "BTN_ExportFolder").PerformClick();
                // The export form is opened with the main form as owner, and exactly one owned
                // form is expected.
                Assert.IsType<TEntArchitectExportForm>(main.OwnedForms.Single());
                main.Close();
            }
        }
    }
}
