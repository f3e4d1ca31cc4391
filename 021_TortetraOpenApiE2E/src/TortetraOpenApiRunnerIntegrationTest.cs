/*
 * End-to-end test that starts the runner through the integrator service, waits for its process to
 * exit, then reads its JSON output and checks that the model file it names exists on disk.
 */
using NUnit.Framework;
using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;
using Tortetra.OpenApiRunner.Core.Contracts.Integration;
using Tortetra.OpenApiRunner.Core.Implementation;
using System.IO;

namespace Tortetra.OpenApi.E2E
{
    [TestFixture]
    [Category("OpenApi.E2E")]
    public class TortetraOpenApiRunnerIntegrationTest
    {
        [Test, Sequential]
        public void UseTestAdmModel()
        {
            string existingDir = TestContext.CurrentContext.TestDirectory;
            try
            {
                // The working folder sits under the executable folder and is created before the
                // runner starts; CreateDirectory also makes any missing parent folders.
                if (!Directory.Exists(workingDir))
                {
                    Directory.CreateDirectory(workingDir);
                }

                Directory.SetCurrentDirectory(TestContext.CurrentContext.TestDirectory);
                
                var syncRunner = sut.Run(admFullPath: default, workingDir, exeDir);
                // Blocking until the process exits keeps the JSON output from being read while the
                // runner is still running.
                syncRunner.Process.WaitForExit();

                OpenApiRunnerOutputJsonCore outputJson = sut.ReadJsonOutput();
                Assert.IsTrue(File.Exists(outputJson.OutModelFileFullPath()));
            }
            finally
            {
                // Runs even when the runner or an assertion throws, setting the current directory
                // back to the test directory.
                Directory.SetCurrentDirectory(existingDir);
            }
        }

        private readonly ITortetraOpenApiRunnerIntegratorService sut = TortetraOpenApiRunnerIntegratorService.Instance();

        private readonly string workingDir = Path.Combine(TestContext.CurrentContext.TestDirectory, @"OpenAPI_dll\Temp");
        private readonly string exeDir = Path.Combine(TestContext.CurrentContext.TestDirectory, @"OpenAPI_dll");
    }
}
