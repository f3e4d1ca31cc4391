using System.IO.Pipes;

namespace RenraLio.Abstract.Pipe
{
    /// <summary>
    /// интерфейс записи последовательностей
    /// </summary>
    public interface IXEP_PipeWriter
    {
        /// <summary>
        /// записать число
        /// </summary>
        /// <param name="outValue">число</param>
        void WriteString(int outValue);
        /// <summary>
        /// записать строку
        /// </summary>
        /// <param name="outString">строка</param>
        void WriteString(string outString);
    }
}
