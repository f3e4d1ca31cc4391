// Stand-in for TORTETRAEngineerInterop.exe, the analysis program's command-line bridge that the CAD link starts.
//   update "<base>" "<project>" "<file>"          stores the exchange file as the content of the (existing) project,
//                                                 which becomes the program's open project
//   export "<base>" "<tdx>" "<out>" "<name>"      writes the content of project <name> (the open project when empty)
//                                                 to <out>, as the export template <tdx> asks
// <base> is the analysis program's folder; it keeps the open project's path there. Prints "Success" on stdout, or the
// reason and "Failed" on stderr.
using System;
using System.IO;

namespace TortetraEngineerInterop
{
    internal static class Program
    {
        private const string OpenProjectFile = "TORTETRAEngineerInterop.openproject";

        private static int Main(string[] args)
        {
            try
            {
                var verb = args.Length > 0 ? args[0] : string.Empty;
                if (verb.Equals("update", StringComparison.OrdinalIgnoreCase) && args.Length >= 4)
                {
                    Update(args[1], args[2], args[3]);
                }
                else if (verb.Equals("export", StringComparison.OrdinalIgnoreCase) && args.Length >= 4)
                {
                    Export(args[1], args[2], args[3], args.Length > 4 ? args[4] : string.Empty);
                }
                else
                {
                    throw new InvalidOperationException("Usage: update <base> <project> <file> | export <base> <tdx> <out> <name>");
                }

                Console.Out.WriteLine("Success");
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine("Failed");
                return 1;
            }
        }

        private static void Update(string basePath, string project, string exchangeFile)
        {
            RequireDirectory(basePath);
            RequireFile(project);
            RequireFile(exchangeFile);
            File.Copy(exchangeFile, project, true);
            File.WriteAllText(Path.Combine(basePath, OpenProjectFile), Path.GetFullPath(project));
        }

        private static void Export(string basePath, string tdxFile, string outputFile, string projectName)
        {
            RequireDirectory(basePath);
            RequireFile(tdxFile);
            var openProject = Path.Combine(basePath, OpenProjectFile);
            if (string.IsNullOrEmpty(projectName) && !File.Exists(openProject))
            {
                throw new InvalidOperationException("No project is open.");
            }

            var project = string.IsNullOrEmpty(projectName) ? File.ReadAllText(openProject).Trim() : projectName;
            RequireFile(project);
            File.Copy(project, outputFile, true);
        }

        private static void RequireDirectory(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("Folder not found: " + path);
            }
        }

        private static void RequireFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                throw new FileNotFoundException("File not found: " + path);
            }
        }
    }
}
