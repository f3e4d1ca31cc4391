/*
 * Runs the setup of a console integration run. ReadUserInput loads an IntegratorRunnerIoJson
 * setting from a JSON file named in the arguments, or keeps defaults, and makes sure a working
 * directory and an output JSON path exist. Bootstrap must come after it because it needs that
 * setting: it points an NLog file target into the working directory, boots the container with
 * ModelExchangerExtensionIntegrationModule, resolves the analysis model service and writes the
 * setting back to the JSON path. PrepareCoreModel needs that resolved service. ReadFromExcel
 * copies an embedded resource into the working directory before handing it to the Excel reader.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using CSInfrastructure.CodeContracts;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Integration;

namespace DraneNia.Kernel.ModelExchangerExtension.Integration.Infrastructure
{
	public class IntegratorBase
	{
		private ConsoleAppBase baseApp;
		private IAnalysisModelService modelService;
		/// <summary>
		/// Gathers each message the log action registered in Bootstrap receives, formatted as
		/// category and message joined by a colon, e.g. "Info:Bootstrap: done"; a ConcurrentBag
		/// keeps no insertion order.
		/// </summary>
		public ConcurrentBag<string> logs = new ConcurrentBag<string>();

		public ConsoleAppBase BaseApp
		{
			// Created on first access and then reused, so every member shares one ConsoleAppBase
			// and its container.
			get => baseApp ?? (baseApp = new ConsoleAppBase());
			private set => baseApp = value;
		}

		public IntegratorRunnerIoJson UserSetting { get; private set; }
		public string InputFileJsonPath { get; protected set; }

		public void ReadUserInput(string[] args)
		{
			// Defaults are set first, so UserSetting is never null afterwards; they stay in place
			// when no input JSON path is found in args.
			UserSetting = PrepareDefaultUserSetting();
			InputFileJsonPath = BaseApp.ReadInputFilePathJson(args);
			if (InputFileJsonPath != null)
			{
				UserSetting = BaseApp.ReadInputFile<IntegratorRunnerIoJson>(InputFileJsonPath);
			}

			CheckInput();
		}

		public void Log(string message, Category category)
		{
			BaseApp.Log(message, category);
		}

		public void Bootstrap()
		{
			// Reads UserSetting.WorkingDirectory, so ReadUserInput must have run before Bootstrap.
			SetUpLog4Net();
			BaseApp.Boostrapp<ModelExchangerExtensionIntegrationModule>();
			// The open generic IProxyServiceBimPlus<> registration supplies
			// ProxyServiceBimPlus<IAnalysisModelService>; its proxy is kept for PrepareCoreModel.
			modelService = ((IProxyService<IAnalysisModelService>)((IInversionOfControlResolverConector)BaseApp.Container).Resolve<IProxyServiceBimPlus<IAnalysisModelService>>()).GetServiceProxy();
			BaseApp.LoggerIoc.RegisterLogAction((message, category) =>
			{
				logs.Add($"{category}:{message}");
			});

			if (UserSetting.IsLogIntoConsoleWindow)
			{
				BaseApp.LogIntoConsole();
			}

			Log("Bootstrap: done", Category.Info);
			// Writes the current setting to InputFileJsonPath; the array is used only by the
			// fallback in WriteOutputFile.
			WriteOutputFile(new[] { InputFileJsonPath });
		}

		private void CheckInput()
		{
			if (string.IsNullOrWhiteSpace(UserSetting.WorkingDirectory))
			{
				UserSetting.WorkingDirectory = Path.Combine(Environment.CurrentDirectory, "Temp", "BimPlusIntegrator");
			}

			if (!Directory.Exists(UserSetting.WorkingDirectory))
			{
				Directory.CreateDirectory(UserSetting.WorkingDirectory);
			}

			if (InputFileJsonPath == null)
			{
				// The name is "BimPlusIntegrator_" plus 32 hex digits plus ".json", so separate
				// runs without an input file do not share an output file.
				InputFileJsonPath = Path.Combine(UserSetting.WorkingDirectory, $"BimPlusIntegrator_{Guid.NewGuid():N}.json");
			}
		}

		private void SetUpLog4Net()
		{
			var config = new LoggingConfiguration();
			FileTarget logfile = new FileTarget("logfile") { FileName = (Layout)Path.Combine(UserSetting.WorkingDirectory, $"BimPlusIntegrator_{Guid.NewGuid():N}.log") };
			NLog.LogLevel userLevel = BaseApp.Logger.GetLevelForCategory(UserSetting.LogLevel);
			// Levels from the user's chosen level through Fatal go to the file.
			config.AddRule(userLevel, NLog.LogLevel.Fatal, logfile);
			NLog.LogManager.Configuration = config;
		}

		public static IntegratorRunnerIoJson PrepareDefaultUserSetting()
		{
			var result = new IntegratorRunnerIoJson() { Result = "Not run", ProcessId = -1, ApplicationState = (ApplicationState)(-1) };
			return result;
		}

		public void WriteOutputFile(string[] args)
		{
			try
			{
				((IInversionOfControlResolverConector)BaseApp.Container).Resolve<IEasyJsonMaker<IntegratorRunnerIoJson>>().WriteJson(InputFileJsonPath, UserSetting);
			}
			catch (Exception)
			{
				// The exception is swallowed; a missing path is re-read from args, and only an
				// existing file is overwritten with "SYSTEM ERROR -> " plus Result, with nothing
				// after the arrow when UserSetting is null.
				if (!File.Exists(InputFileJsonPath))
				{
					InputFileJsonPath = ConsoleAppBase.ReadInputFilePathJsonStatic(args);
				}

				if (File.Exists(InputFileJsonPath))
				{
					File.WriteAllText(InputFileJsonPath, "SYSTEM ERROR -> " + UserSetting?.Result);
				}
			}
		}

		protected internal void PrepareCoreModel(string modelName, AnalysisModel model)
		{
			// Sets Name by reflection only when ModelInformation's runtime type has a public Name
			// property, otherwise it is skipped; modelService is set only by Bootstrap.
			model.ModelInformation.GetType().GetProperty("Name")?.SetValue(model.ModelInformation, modelName);
			modelService.ValidateModel(model);
		}

		protected Stream GetFileStream(string fileName)
		{
			// Looks up an embedded resource by manifest name, e.g. "Model.xlsx" becomes
			// "DraneNia.Kernel.ModelExchangerExtension.Integration.Files.Model.xlsx".
			return Assembly.GetExecutingAssembly().GetManifestResourceStream($"DraneNia.Kernel.ModelExchangerExtension.Integration.Files.{fileName}");
		}

		protected string SaveFileStream(string path, Stream stream)
		{
			var fs = new FileStream(path, FileMode.Create, FileAccess.Write);
			stream.CopyTo(fs);
			fs.Dispose();
			return path;
		}

		protected ExchangeCoreResult ReadFromExcel(string excelFileName)
		{
			using (var fileStream = GetFileStream(excelFileName))
			{
				// The GUID prefix gives each call its own copy in the working directory, so
				// earlier copies are not overwritten.
				var outputPath = SaveFileStream(Path.Combine(UserSetting.WorkingDirectory, $"{Guid.NewGuid():N}{excelFileName}"), fileStream);
				var excelService = ((IInversionOfControlResolverConector)Guard.IsNotNull(BaseApp, nameof(BaseApp)).Container).Resolve<IExcelToCoreFileService>();
				return excelService.ReadExcel(outputPath);
			}
		}
	}
}
