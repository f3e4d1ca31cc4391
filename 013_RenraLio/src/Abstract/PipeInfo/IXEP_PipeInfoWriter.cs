using RenraLio.Abstract.Pipe;

namespace RenraLio.Abstract.PipeInfo
{
    /// <summary>
    /// интерфейс для записи информации о выполняемой комманде
    /// </summary>
    public interface IXEP_PipeInfoWriter
    {
        /// <summary>
        /// компонент для записи\чтения из канала
        /// </summary>
        IXEP_PipeString PipeWriter
        {
            // Must be set before Write. The command server assigns the reader/writer for each
            // command here.
            set;
        }

        /// <summary>
        /// записать результат
        /// </summary>
        /// <param name="pipeInfo">результат</param>
        void Write(IXEP_PipeInfo pipeInfo);

    }
}
