/*
 * Example that round-trips two EMD files and writes a third. The tendon and member setup files are
 * loaded from the program folder and printed. The first longitudinal item of member Beam is then
 * changed and the setup is saved to the output folder. Finally a section-check file is built from
 * two templates and saved there.
 */
using System;
using System.IO;
using XEP_AlrilixModelData.EmdFiles.Impl;

namespace Emd.Example
{
    /// <summary>
    /// Reads the shipped tendon and member setup files, prints them, changes the upper cover and
    /// saves the setup file, and writes a SectionChecks.emd: Emd.Example.exe [output directory].
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // The input files are expected next to the executable, not in the current directory.
            string inputDir = AppDomain.CurrentDomain.BaseDirectory;
            // A relative argument, or the default, is resolved against the current directory;
            // CreateDirectory does nothing if the folder already exists.
            string outputDir = Path.GetFullPath(args.Length > 0 ? args[0] : "emd-out");
            Directory.CreateDirectory(outputDir);

            var tendons = new XEP_TendonEmdFile();
            using (var stream = File.OpenRead(Path.Combine(inputDir, "TendonBar.emd")))
                tendons.Load(stream);
            foreach (var bar in tendons.GetTendonBars())
                Console.WriteLine($"Section {bar.SectionID}: {bar.TendonLink} at ({bar.X}, {bar.Y}), tendon section {bar.TendonSectionID}");

            var setup = new XEP_MemberDataFromSetupEmdFile();
            using (var stream = File.OpenRead(Path.Combine(inputDir, "MemberDataFromSetup.emd")))
                setup.Load(stream);
            var longitudinal = setup.GetLongitudinal("Beam");
            foreach (var item in longitudinal.LongItems)
                Console.WriteLine($"Longitudinal {item.Name}: diameter {item.Diameter}, cover {item.Cover}, type of cover {item.TypeOfCover}");

            // Index 0 requires at least one longitudinal item, and the change only reaches the
            // saved file after SetLongitudinal writes it back.
            longitudinal.LongItems[0].Cover = 0.05;
            longitudinal.LongItems[0].TypeOfCover = 1;
            setup.SetLongitudinal(longitudinal, "Beam");
            string setupPath = Path.Combine(outputDir, "MemberDataFromSetup.emd");
            using (var stream = File.Create(setupPath))
                setup.Save(stream);
            Console.WriteLine("Saved " + setupPath);

            var checks = new XEP_SectionCheckEmdFile();
            checks.SetTemplateName("Crack width", "CheckCrackWidth", true);
            checks.SetTemplateName("Capacity", "CheckCapacityResponse", true);
            checks.SetAddDataName("Example");
            checks.SaveFile(outputDir);
            Console.WriteLine("Saved " + Path.Combine(outputDir, "SectionChecks.emd"));
        }
    }
}
