/*
 * Builds one side of a file channel from a folder monitor and a file writer, both required at
 * construction. Init must run exactly once before Execute. It stores the settings the subclasses'
 * folder properties read, creates the folders and starts the monitor, whose callback turns each
 * file's text into a TRead. Execute serializes with TWrite as the declared type and hands the text
 * to the writer, and Dispose stops the monitor.
 */
using System;
using System.IO;
using CSInfrastructure.CodeContracts;
using DraneNia.ThirdParty.SDK.Models.Configuration;
using DraneNia.ThirdParty.SDK.Services.Utils;

namespace DraneNia.ThirdParty.SDK.Services.Communication
{
    /// <summary>
    /// The file transport: each <typeparamref name="TWrite"/> is written as one JSON file into
    /// <see cref="WriteFolder"/> under <see cref="WriteFilePrefix"/>; each file of
    /// <see cref="ReadFilePrefix"/> that appears in <see cref="ReadFolder"/> is read once and
    /// handed to the callback.
    /// </summary>
    public abstract class ApiCommunicatorBase<TRead, TWrite> : IApiCommunicator<TRead, TWrite>
    {
        private readonly IFolderMonitor folderMonitor;
        private readonly IApiFileWriter writer;
        /// <summary>
        /// Null until Init; IsInitialized tests it, and subclasses compute their folders from it.
        /// </summary>
        protected ApiCommunicatorSettings configuration;

        protected ApiCommunicatorBase(IFolderMonitor folderMonitor, IApiFileWriter writer)
        {
            this.folderMonitor = Guard.IsNotNull(folderMonitor, nameof(folderMonitor));
            this.writer = Guard.IsNotNull(writer, nameof(writer));
        }

        public abstract string ReadFolder { get; }

        public abstract string WriteFolder { get; }

        protected abstract string ReadFilePrefix { get; }

        protected abstract string WriteFilePrefix { get; }

        public bool IsInitialized() => configuration != null;

        /// <summary>Creates the three folders when missing and starts reading.</summary>
        public virtual void Init(ApiCommunicatorSettings configurationInput, Action<TRead> userCallback)
        {
            Guard.IsNotNull(configurationInput, nameof(configurationInput));
            Guard.IsNotNull(userCallback, nameof(userCallback));
            Guard.IsTrue<InvalidOperationException>(!IsInitialized(), $"{GetType().Name} can be initialized only once.");
            // Stored before the folders are created, because the message communicators compute
            // ReadFolder and WriteFolder from it and return empty strings without it.
            configuration = configurationInput;
            Directory.CreateDirectory(ReadFolder);
            Directory.CreateDirectory(WriteFolder);
            Directory.CreateDirectory(configuration.TempFolder);
            // With FolderMonitor the callback runs on its polling thread, not on the thread that
            // called Init.
            folderMonitor.Start(ReadFolder, ReadFilePrefix, content => userCallback(ApiJson.Deserialize<TRead>(content)));
        }

        public virtual void Execute(TWrite data)
        {
            Guard.IsTrue<InvalidOperationException>(IsInitialized(), $"{GetType().Name}: Init has to be called first.");
            // Passing typeof(TWrite) lets the JSON carry a type name when the runtime type
            // differs, as for IApiMessage, so the reader can rebuild the concrete message.
            writer.Write(configuration.TempFolder, WriteFolder, WriteFilePrefix, ApiJson.Serialize(data, typeof(TWrite)));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                folderMonitor.Stop();
        }
    }
}
