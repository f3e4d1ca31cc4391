namespace RenraLio.Abstract.PipeInfo
{
    /// <summary>
    /// информация о выполняемой комманде
    /// </summary>
    public interface IXEP_PipeInfo
    {
        /// <summary>
        /// дополнительная информация
        /// </summary>
        string Message
        {
            get;
            // Sent unescaped in the MESSAGE attribute, so separators inside it change parsing.
            set;
        }

        /// <summary>
        /// получить информацию в виде последовательности
        /// </summary>
        /// <returns>последовательность информации</returns>
        string GetMessage();
    }
}
