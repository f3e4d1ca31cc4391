using System;
using System.IO.Pipes;

using OBVOLOR_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace RenraLio.Abstract.Pipe
{
    /// <summary>
    /// Status query server: Listen returns at once. Each connection is answered with the integer
    /// value of the registered callback's result, then the server waits for the next client.
    /// </summary>
    public interface IXEP_StopMessagePipeServer 
    {
        /// <summary>
        /// начат ожидания
        /// </summary>
        void Listen();

        /// <summary>
        /// установить значение обратного вызова для действия в канале
        /// </summary>
        /// <param name="isCalcRunnigCallback">функция обратного вызова</param>
        void RegistrStopCallBack(Func<OBVOLOR_eAppCommandResultsAsync> isCalcRunnigCallback);

        /// <summary>
        /// Размер буфера
        /// </summary>
        int PipeBufferSize
        {
            set;
        }

        /// <summary>
        /// указать имя сервера
        /// </summary>
        string PipeName
        {
            set;
        }

        /// <summary>
        /// прервать
        /// </summary>
        void Kill();
        
    }
}
