using RenraLio.Abstract.Pipe;
using RenraLio.Abstract.PipeInfo;
using OBVOLOR_CommonLibrary.Extensions;
using OBVOLOR_Prism.Extension;
using OBVOLOR_Prism.Interfaces;
using Microsoft.Practices.Prism.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;

namespace RenraLio.Concrete.Pipe
{
    /// <summary>
    /// класс к ,помощью которого создается ,,сервер,, для использования другими процессамии для чтения и записи действий
    /// их выполнение, должен происходить в отдельной машине и фоновом режиме. так же класс, предоставляет служебные сообщения
    /// </summary>
    public class OBVOLOR_PipeServer : IXEP_PipeServer ,IDisposable
    {
        /// <summary>
        /// сообщение класса ошибки при сздании <see cref="NamedPipeServerStream"/>
        /// </summary>
        public const string c_namedPipeServerStreamCreatingException = "exception in NamedPipeServerStream creating !";

        /// <summary>
        /// деструктор
        /// </summary>
        ~OBVOLOR_PipeServer()
        {
            // The finalizer passes false, so no managed call such as WaitForPipeDrain runs during
            // finalization. It only marks the object disposed and drops the reference.
            Dispose(false);
        }

        /// <summary>
        /// создать класс 
        /// </summary>
        /// <param name="logger">логгер</param>
        /// <param name="pipeStringRes">чтение записи последовательности байтов из\в канала</param>
        /// <param name="commandProgressWriterRes">запись состояния из\в канала </param>
        public OBVOLOR_PipeServer(
            ILoggerFacade logger,
            IXEP_Resolver<IXEP_PipeString> pipeStringRes,
            IXEP_Resolver<IXEP_PipeInfoWriter> commandProgressWriterRes)
        {
            m_commandProgressWriterRes = commandProgressWriterRes;
            m_pipeStringRes = pipeStringRes;
            PipeName = string.Empty;
            m_logger = logger;
            m_name = "OBVOLOR_PipeServer";
            // The default of true keeps serving commands until the client disconnects. When it is
            // false, the loop body never runs and Listen returns right after the connection.
            ReadUntilPipeClose = true;
            // The buffer size is in bytes. Text is UTF-16, so 256 bytes hold at most 128
            // characters of a command.
            PipeBufferSize = 256;
            m_disposed = false;
            Callbacks = new List<Action<string, IXEP_PipeInfoWriter>>();
            m_logger.Log(m_name, "class is created !");
        }

        /// <summary>
        ///  освободить ресурсы
        /// </summary>
        /// <param name="disposing">освобождать управляемые ресурсы</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    if (m_pipeServer != null)
                    {
                        // Blocks until the client has read everything written, so the last reply
                        // can still be read before the stream is closed.
                        if (m_pipeServer.IsConnected)
                        {
                            try
                            {
                                m_pipeServer.WaitForPipeDrain();
                            }
                            catch (IOException ex)
                            {
                                m_logger.Log(m_name, "WaitForPipeDrain in Dispose failed msg: " + ex.Message);
                            }
                        }
                        m_pipeServer.Dispose();
                    }
                }
                
                m_disposed = true;
                m_pipeServer = null;
            }
        }

        /// <summary>
        /// начать ожидание присоединения к каналу
        /// </summary>
        public void Listen()
        {
            try
            {
                m_logger.Log(m_name, "is listening on pipe: "+PipeName);
                // A new server stream is created on every call. It allows at most two instances
                // with the same name.
                if (m_pipeServer != null)
                {
                    m_pipeServer.Dispose();
                }
                m_pipeServer = CreateServer();
                m_logger.Log(m_name, "NamedPipeServerStream is created and WaitForConnection is called !");
                // This blocks the calling thread, because the stream is created with
                // PipeOptions.None. Call Listen on a background thread.
                m_pipeServer.WaitForConnection();
                m_logger.Log(m_name, "connection created !");
                // One request is handled per pass: read the command text, run the callbacks, reply
                // with an integer code. The loop ends when the flag is false, when the client
                // disconnects, or when Kill closes the stream.
                while (ReadUntilPipeClose && 
                    m_pipeServer != null && 
                    m_pipeServer.IsConnected)
                {
                    // A fresh reader/writer is resolved for each command, so its buffer size and
                    // stream are assigned again each time.
                    IXEP_PipeString message = m_pipeStringRes.Resolve();
                    message.BufferSize = PipeBufferSize;
                    message.PipeStream = m_pipeServer;
                    m_logger.Log(m_name, "waiting for command !");
                    string readStr = message.ReadString();
                    m_logger.Log(m_name, "command started name: "+readStr);

                    
                    try
                    {
                        IXEP_PipeInfoWriter writer =
                            m_commandProgressWriterRes.Resolve();
                        writer.PipeWriter = message;
                        m_logger.Log(m_name, "callback is called !");
                        // Each callback receives the command text and a writer bound to the same
                        // pipe. Progress written through it reaches the client before the result
                        // code.
                        Callbacks.Run(readStr,writer);
                    }
                    catch (Exception ex)
                    {
                        m_logger.LogException(m_name, "exception in command run", ex);
                        throw ex;
                    }
                    finally
                    {
                        // This runs even when a callback throws, so a connected client always gets
                        // a reply. The reply is 0 when no result-code callback has been set.
                        int result = 0;
                        if (m_callBack4ResultCode != null)
                        {
                            m_logger.Log(m_name, "callBack4ResultCode is called !");
                            result = m_callBack4ResultCode.Invoke();
                            m_logger.Log(m_name, string.Format("command result is:{0}",result));
                        }

                        if (m_pipeServer != null)
                        {
                            m_logger.Log(m_name,"is connected: "+m_pipeServer.IsConnected.ToString());
                        }
                        else
                        {
                            m_logger.Log(m_name,"is null !");
                        }

                        // Checked again because a callback or Kill may have closed the pipe in the
                        // meantime. When the pipe is disconnected, no reply is written.
                        if (m_pipeServer != null && m_pipeServer.IsConnected)
                        {
                            message.WriteString(result);
                            m_logger.Log(m_name, "write done !");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including one rethrown from a callback, is logged and rethrown,
                // which ends serving. Serving again needs a new Listen call.
                m_logger.Log(m_name, string.Format("unexcepted exception -> {0}", ex.Message));
                throw ex;
            }
            
        }

        /// <summary>
        /// установить значение обратного вызова для действия в канале
        /// </summary>
        /// <param name="callBacks">функции обратного вызова</param>
        public void RegistrReadCallBacks(
            params Action<string,IXEP_PipeInfoWriter>[] callBacks)
        {
            // Callbacks accumulate across calls. Nothing in this class removes them.
            Callbacks.Add(callBacks);
        }
        
        /// <summary>
        /// прервать действие сервера
        /// </summary>
        public void Kill()
        {
            m_logger.Log(m_name, "Kill called !");
            // Lets pending output be read before closing. The close makes IsConnected false, which
            // ends the Listen loop.
            if (m_pipeServer != null)
            {
                if (m_pipeServer.IsConnected)
                {
                    m_logger.Log(m_name, "WaitForPipeDrain before close !");
                    try
                    {

                        m_pipeServer.WaitForPipeDrain();
                    }
                    catch (IOException ex)
                    {
                        // A broken pipe during the drain is only logged, so Close still runs.
                        m_logger.Log(m_name,@"The pipe is broken or another I/O error occurred during WaitForPipeDrain msg: "+(ex.InnerException != null ? ex.InnerException.ToString() : ex.Message));
                    }
                }
                m_pipeServer.Close();
                m_logger.Log(m_name, "pipe server closed !");
            }
        }

        /// <summary>
        /// использовать обратную связь лиш при проверке ответа
        /// </summary>
        public bool ReadUntilPipeClose
        {
            private get;
            set;
        }

        /// <summary>
        /// назначить функцию обратного вызова при формировании ответа сервера
        /// </summary>
        /// <param name="callBack">обратна связь</param>
        public void SetCallBack4ResultCode(Func<int> callBack)
        {
            // A new callback replaces the previous one. With null, replies carry 0.
            m_callBack4ResultCode = callBack;
        }

        /// <summary>
        /// указать размер буфера
        /// </summary>
        public int PipeBufferSize
        {
            private get;
            set;
        }

        /// <summary>
        /// указать имя сервера
        /// </summary>
        public string PipeName
        {
            private get;
            set;
        }

        /// <summary>
        /// создать канал для сервера
        /// </summary>
        /// <returns>канал</returns>
        private NamedPipeServerStream CreateServer()
        {
            try
            {
                // Message mode keeps each write as one message, so a single Read with a large
                // enough buffer returns a whole command.
                var namedPipeServerStream = new NamedPipeServerStream(
                PipeName,
                PipeDirection.InOut,
                2,
                PipeTransmissionMode.Message,
                PipeOptions.None);
                return namedPipeServerStream;
            }
            catch (Exception ex)
            {
                m_logger.LogException(m_name, c_namedPipeServerStreamCreatingException, ex);
                throw ex;
            }
        }

        /// <summary>
        /// освободить ресурсы
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// признак освобождения ресурсов
        /// </summary>
        private bool m_disposed;
        /// <summary>
        /// имя класса
        /// </summary>
        private readonly string m_name;
        /// <summary>
        /// логгер
        /// </summary>
        private readonly ILoggerFacade m_logger;
        /// <summary>
        /// канал
        /// </summary>
        private NamedPipeServerStream m_pipeServer;
        /// <summary>
        /// прочесть и записать последовательность в канал
        /// </summary>
        private readonly IXEP_Resolver<IXEP_PipeString> m_pipeStringRes;
        /// <summary>
        /// писатель результата
        /// </summary>
        private readonly IXEP_Resolver<IXEP_PipeInfoWriter> m_commandProgressWriterRes;
        /// <summary>
        /// функция обратного вызова
        /// </summary>
        private readonly ICollection<Action<string, IXEP_PipeInfoWriter>> Callbacks;
        /// <summary>
        /// функция обратного вызова
        /// </summary>
        private Func<int> m_callBack4ResultCode;
    }
}
