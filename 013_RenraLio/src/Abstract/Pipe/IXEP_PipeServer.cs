using System;
using RenraLio.Abstract.PipeInfo;

namespace RenraLio.Abstract.Pipe
{
    
    /// <summary>
    /// обратный вызов остановки
    /// </summary>
    public delegate void OBVOLOR_StopCallBack();

    /// <summary>
    /// Command server contract: set the name, buffer size and callbacks, then call Listen, which
    /// blocks. Kill from another thread ends it. Every command is answered with an integer code
    /// after its callbacks run.
    /// </summary>
    public interface IXEP_PipeServer 
    {
        /// <summary>
        /// вызыввать переданные дейтвия при чтении запроса комманды
        /// использовать необходимо лиш при выполнении асинхронных задач
        /// </summary>
        /// <param name="callBacks">функции обратной связи</param>
        void RegistrReadCallBacks(
            params Action<string, IXEP_PipeInfoWriter>[] callBacks);

        /// <summary>
        /// вызывать это событие при завершении комманды
        /// объязательно использовать при выполнении длительных задач
        /// </summary>
        /// <param name="callBack">обратная связь</param>
        void SetCallBack4ResultCode(Func<int> callBack);

        /// <summary>
        /// начать ожидание присоединения
        /// </summary>
        void Listen();

        /// <summary>
        /// читать комманды, пока канал открыт
        /// </summary>
        bool ReadUntilPipeClose
        {
            // When false, Listen returns after the connection without reading a command.
            set;
        }

        /// <summary>
        /// размер буфера
        /// </summary>
        int PipeBufferSize
        {
            set;
        }

        /// <summary>
        /// указать имя канала
        /// </summary>
        string PipeName
        {
            set;
        }

        /// <summary>
        /// принудительное завершение
        /// </summary>
        void Kill();
    }
}
