using System;
using RenraLio.Abstract.Pipe;
using RenraLio.Abstract.PipeInfo;
using OBVOLOR_CommonLibrary.Extensions;
using OBVOLOR_Prism.Extension;
using OBVOLOR_Prism.Interfaces;
using Microsoft.Practices.Prism.Logging;
using System.IO.Pipes;
using OBVOLOR_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace RenraLio.Concrete.Pipe
{
    /// <summary>
    /// сервер, для получения сообщения о прерывании
    /// </summary>
    public class OBVOLOR_StopMessagePipeServer 
        : IDisposable
        , IXEP_StopMessagePipeServer
    {
        /// <summary>
        /// конструктор 
        /// </summary>
        /// <param name="logger">логгер</param>
        /// <param name="pipeStringRes">чтение записи последовательности байтов из\в канала</param>
        public OBVOLOR_StopMessagePipeServer(
            ILoggerFacade logger,
            IXEP_Resolver<IXEP_PipeString> pipeStringRes)
        {
            m_pipeStringRes = pipeStringRes;
            PipeName = string.Empty;
            m_logger = logger;
            m_name = "OBVOLOR_StopMessagePipeServer";
            PipeBufferSize = 256;
            m_disposed = false;
            // No callback is set until RegistrStopCallBack is called.
            m_callBack = null;
        }

        /// <summary>
        /// деструктор
        /// </summary>
        ~OBVOLOR_StopMessagePipeServer()
        {
            Dispose(false);
        }

        /// <summary>
        ///  освободить ресурсы
        /// </summary>
        /// <param name="disposing">освобождать управляемые ресурсы</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                // Marks the object disposed, closes the stream (which ends a pending wait) and
                // drops the reference.
                m_disposed = true;
                if (disposing)
                {
                    Kill();
                }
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
                m_pipeServer = CreateServer();
                // Listen returns at once. Each connection is handled in WaitForConnectionCallBack,
                // which starts the next wait itself.
                IAsyncResult asyncResult = m_pipeServer.BeginWaitForConnection(WaitForConnectionCallBack, null);
            }
            catch (Exception ex)
            {
                m_logger.Log(m_name+"Unexcepted exception ->",ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// установить значение обратного вызова для действия в канале
        /// </summary>
        /// <param name="isCalcRunnigCallback">функция обратного вызова</param>
        public void RegistrStopCallBack(Func<OBVOLOR_eAppCommandResultsAsync> isCalcRunnigCallback)
        {
            // A new callback replaces the previous one. It runs on the thread that completes the
            // asynchronous wait, not on the caller's thread.
            m_callBack = isCalcRunnigCallback;
        }

        /// <summary>
        /// прервать ожидание
        /// </summary>
        public void Kill()
        {
            if (m_pipeServer != null)
            {
                // Closing ends the pending wait. The callback then fails while ending it and
                // swallows the exception, so no new wait is started.
                m_pipeServer.Close();
            }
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
        /// создать канал  для сервера
        /// </summary>
        /// <returns>канал</returns>
        private NamedPipeServerStream CreateServer()
        {
            // Asynchronous, unlike the command server, because connections are awaited with
            // BeginWaitForConnection.
            NamedPipeServerStream namedPipeServerStream = new NamedPipeServerStream(
            PipeName,
               PipeDirection.InOut,
               2,//сервер допускает не более двух экземпляров канала
               PipeTransmissionMode.Message,//Все данные, записанные в канал, извлекаются из канала как одно сообщение, то есть вызовы Read способны извлечь данные, являющиеся границами всех сообщений, записанных конечной точкой PipeTransmissionMode.Message в канале
               PipeOptions.Asynchronous); //Указывает, что мы хотим использовать асинхронный режим.
            return namedPipeServerStream;
        }

        /// <summary>
        /// начать ожидание
        /// </summary>
        /// <param name="iar">статус</param>
        private void WaitForConnectionCallBack(IAsyncResult iar)
        {
            // A closed stream (Kill or Dispose) ends the waiting. Any other exception, whether from
            // the callback, the read or the write, is logged, the pipe instance closed and a new
            // wait started, as after a served query.
            try
            {
                // When Dispose has dropped the stream, or it is already connected, the method
                // returns without ending the wait or starting another.
                if (m_pipeServer == null  ||  m_pipeServer.IsConnected)
                {
                    return; 
                }
                // Закончить операцию асинхрного ожидания создания канала
                m_pipeServer.EndWaitForConnection(iar);
                //создать операцию чтения\записи в канал
                IXEP_PipeString message = m_pipeStringRes.Resolve();
                // Same byte limit as the command pipe: 256 bytes read at most 128 characters.
                message.BufferSize = PipeBufferSize;
                message.PipeStream = m_pipeServer;
                //прочесть сообщение
                string readStr = message.ReadString();
                //результат выполнения 
                OBVOLOR_eAppCommandResultsAsync result = OBVOLOR_eAppCommandResultsAsync.Unknown;
                if ( !string.IsNullOrEmpty(readStr) &&(m_callBack != null))
                {
                    result = m_callBack();
                }
                
                //записать результат
                message.WriteString((int)result);
                //ожидать заолнения буфера
                m_pipeServer.WaitForPipeDrain();
                //закрыть соединение
                m_pipeServer.Close();
                // Each query gets its own pipe instance. The served one is closed, a new one is
                // created, and a new asynchronous wait starts, so queries are answered one after
                // another without limit.
                m_pipeServer = null;
                //создать новый интанс канала
                m_pipeServer = CreateServer();
                //ожидать чтения
                m_pipeServer.BeginWaitForConnection(WaitForConnectionCallBack, null);

            }
            catch (ObjectDisposedException)
            {
                //ничего не делать
            }
            catch (Exception ex)
            {
                m_logger.Log(m_name + "Unexcepted exception ->", ex.Message);
                m_pipeServer?.Close();
                if (!m_disposed)
                {
                    Listen();
                }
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
        /// прочесть и записать последовательность в канал
        /// </summary>
        private readonly IXEP_Resolver<IXEP_PipeString> m_pipeStringRes;
        /// <summary>
        /// функция обратного вызова
        /// </summary>
        private Func<OBVOLOR_eAppCommandResultsAsync> m_callBack;
        /// <summary>
        /// канал
        /// </summary>
        private NamedPipeServerStream m_pipeServer;
    }
}
