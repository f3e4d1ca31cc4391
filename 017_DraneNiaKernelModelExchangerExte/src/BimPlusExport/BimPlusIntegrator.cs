/*
 * Connects to a BimPlus account, finds or creates a project named from the user settings, and
 * replaces any model division with the same name with a fresh one. ConnectToBimPlusAsync fills the
 * connection info with the project and division ids. ExportAsync passes that connection, together
 * with a core model read from an Excel workbook, to the export service and logs progress events
 * while the export runs. DeleteModelAsync then uses the same connection to remove the division
 * when the settings ask for it. FinishRun is called separately and copies the collected log
 * entries and a status text into the user settings.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CSInfrastructure.Events;
using ModelExchanger.BimPlus.Client.Contracts;
using ModelExchanger.BimPlus.Client.Models;
using ModelExchanger.BimPlus.Conversion.Contracts;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Infrastructure;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Kernel.ModelExchangerExtension.Integration.BimPlusExport
{
    public class BimPlusIntegrator : IntegratorBase
    {
        private readonly CancellationToken token;

        public async Task<BimPlusApiConnectionInfo> ConnectToBimPlusAsync()
        {
            IBimPlusClient client = BaseApp.Container.Resolve<IProxyServiceBimPlus<IBimPlusClient>>().GetServiceProxy();
            BimPlusApiConnectionInfo bimPlusApiConnectionInfo = GetConnectionInfo();
            await client.AuthenticateAsync(bimPlusApiConnectionInfo, token).ConfigureAwait(false);
            string projectName = UserSetting.ProjectName;
            // If the setting is on, the current OS user name is appended: "Demo" for user "user1"
            // becomes "Demo_user1".
            if (UserSetting.IsUserNameAddedForProjectName) projectName = projectName + "_" + Environment.UserName;
            Log("Project: " + projectName);
            BimPlusApiProject[] projects = await client.GetProjectsAsync(token).ConfigureAwait(false);
            // The name match ignores case; SingleOrDefault throws if two projects match, and a
            // null result falls through to creating the project.
            BimPlusApiProject project =
                projects.SingleOrDefault(s => s.Name.Equals(projectName, StringComparison.OrdinalIgnoreCase)) ??
                await client.CreateProjectAsync(projectName, token).ConfigureAwait(false); // create project if needed
            bimPlusApiConnectionInfo.ProjectId = project.Id;
            BimPlusApiDivision[] divisions = await client.GetDivisionsAsync(project.Id, token).ConfigureAwait(false);
            // Unlike the project lookup, this division name match is case-sensitive and also
            // throws on duplicates.
            BimPlusApiDivision division = divisions.SingleOrDefault(division => division.Name == UserSetting.ModelName);
            // Deleting before creating means every export writes into a new, empty division.
            if (division != null) await client.DeleteDivisionAsync(division.Id, token).ConfigureAwait(false); // delete model (division) if needed
            division = await client.CreateDivisionAsync(project, UserSetting.ModelName, token).ConfigureAwait(false); // create model (division)
            Log("Model name: " + UserSetting.ModelName);
            bimPlusApiConnectionInfo.DivisionId = division.Id;
            bimPlusApiConnectionInfo.SkipResults = true;
            return bimPlusApiConnectionInfo;
        }

        /// <summary>
        /// Exports the test model read from Excel to BimPlus
        /// </summary>
        /// <returns>ExchangeResult</returns>
        public async Task<ExchangeResult> ExportAsync()
        {
            Log("ConnectToBimPlusAsync ...");
            BimPlusApiConnectionInfo connection = await ConnectToBimPlusAsync();
            Log("ReadFromExcel ...");
            var model = ReadFromExcel("AllInOneTest_Import.xlsx");
            PrepareCoreModel(UserSetting.ModelName, model.Model);
            Log("ExportAsync ...");
            ICoreToBimPlusService service = BaseApp.Container.Resolve<ICoreToBimPlusService>();

            IEventService progressService = BaseApp.Container.Resolve<IProxyServiceBimPlus<IEventService>>().GetServiceProxy();
            var ctsProgress = new CancellationTokenSource();
            var ctProgress = ctsProgress.Token;
            IEventSubscription subscription = null;
            // The subscription is made on a background task so progress can be logged while the
            // export is awaited; awaiting this task before disposing ensures the subscription has
            // been assigned.
            Task subscribeTask = Task.Factory.StartNew(() =>
            {
                subscription = progressService.Subscribe<ProgressEvent>(payload =>
                {
                    // The invariant culture keeps the decimal point fixed, so 42.5 is logged as
                    // "Done: 42.5 %" on any machine.
                    var logValue = payload.Percentage.ToString(CultureInfo.InvariantCulture);
                    Log("Done: " + logValue + " %");
                });
                Thread.Sleep(50);
                ctProgress.ThrowIfCancellationRequested();
            }, ctProgress);
            ExchangeResult result = await service.ExportAsync(model.Model, connection);
            await subscribeTask;
            // Disposing after the export stops further progress lines from being logged.
            subscription.Dispose();
            ctsProgress.Cancel();
            Log($"ExportAsync: {result.Status}");
            Log("Export finished !");

            // Cleanup runs whatever the export status was, before the result is returned.
            await DeleteModelAsync(connection);

            return result;
        }

        public void FinishRun(AdmChangeStatus status)
        {
            // Entries are joined with "|", so ["a","b"] is stored as "a|b".
            UserSetting.Log = String.Join("|", logs);
            // Ok is stored as "OK"; any other status is stored under its enum name.
            UserSetting.Result = status == AdmChangeStatus.Ok ? "OK" : status.ToString();
        }

        private async Task DeleteModelAsync(BimPlusApiConnectionInfo bimPlusApiConnectionInfo)
        {
            // A null connection or an unset division id both become Guid.Empty, which turns
            // deletion off.
            Guid divisionId = bimPlusApiConnectionInfo?.DivisionId ?? Guid.Empty;

            Log("Model name: " + UserSetting.ModelName);
            bool isDelete = UserSetting.IsDeleteModelAfterRun && divisionId != Guid.Empty;
            if (isDelete)
            {
                IBimPlusClient client = BaseApp.Container.Resolve<IProxyServiceBimPlus<IBimPlusClient>>().GetServiceProxy();
                await client.DeleteDivisionAsync(divisionId, token).ConfigureAwait(false);
                // Clearing the id leaves the connection without a reference to the deleted
                // division.
                bimPlusApiConnectionInfo.DivisionId = null;
            }

            Log(isDelete ? "Will be deleted" : "Will not be deleted");
        }

        private BimPlusApiConnectionInfo GetConnectionInfo()
        {
            // A new object with fixed account, endpoint and team values is built on each call;
            // ConnectToBimPlusAsync then adds the project and division ids.
            return new BimPlusApiConnectionInfo("integration.tester@mail.example", "<password>", false, "https://api-stage.bimplus.net", "<application-id>", "test-team");
        }
    }
}
