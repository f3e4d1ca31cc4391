/*
 * Host-side path contract: where the connector's settings file goes, a session directory for each
 * unique id, each application's root working directory inside it, and the session's communicator
 * settings.
 */
using System.IO;
using DraneNia.ThirdParty.SDK.Models.Configuration;

namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    internal interface IEndPointPathMaker
    {
        string DeterminePathForConnectorSettings(ApiCommunicatorSettings input);
        string CreateRootWorkingDirectoryForThirdPartyApplication(DirectoryInfo sessionDirectory, string thirdPartyName);
        DirectoryInfo CreateSessionDirectory(string tempFullPath, string uniqueId);
        ApiCommunicatorSettings CreateApiCommunicatorSettings(DirectoryInfo sessionDirectory);
    }
}
