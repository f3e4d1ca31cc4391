using System.IO.Pipes;

namespace RenraLio.Abstract.Pipe
{
    /// <summary>
    /// чтение записка последовательностей
    /// </summary>
    public interface IXEP_PipeString
        : IXEP_PipeWriter
    {
        /// <summary>
        /// читать из канала
        /// </summary>
        string ReadString();

        /// <summary>
        /// канал
        /// </summary>
        PipeStream PipeStream
        {
            // Must be set before ReadString or WriteString. ReadString uses it without a null
            // check.
            set;
        }

        /// <summary>
        /// размер буфера
        /// </summary>
        int BufferSize
        {
            // The size is in bytes, not characters. Text is UTF-16, so the character limit is half
            // this value.
            set;
        }
    }
}
