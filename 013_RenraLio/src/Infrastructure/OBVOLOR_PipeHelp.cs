namespace RenraLio.Infrastructure
{
    /// <summary>
    /// управляющие константы для секрилизации
    /// </summary>
    public static class OBVOLOR_PipeHelp
    {
        /// <summary>
        /// конец сообщения
        /// </summary>
        public const string c_pipeMessageCodeEnd = "$";
        /// <summary>
        /// сообщения о прогрессе
        /// </summary>
        public const string c_pipeProgressMessage = "OBVOLOR_PROGRESS->";
        /// <summary>
        /// значение атрибута
        /// </summary>
        public const string c_pipeAttValue = ":";
        /// <summary>
        /// разделитель атрибутов
        /// </summary>
        public const string c_pipeAttDivider = "&";
        /// <summary>
        /// процент выполнения
        /// </summary>
        public const string c_pipePercentageAtt = "PERCENTAGE";
        /// <summary>
        /// тип комманды
        /// </summary>
        public const string c_pipeCommandTypeAtt = "COMMAND";
        /// <summary>
        /// сообщение
        /// </summary>
        public const string c_pipeMessageAtt = "MESSAGE";
        /// <summary>
        /// сообщение информации
        /// </summary>
        public const string c_pipeInfoMessage = "OBVOLOR_INFO->";
        /// <summary>
        /// начало действия
        /// </summary>
        public const string c_pipeInfoMessageCalcStarted = "CalculationStarted";
        /// <summary>
        /// завершение действия
        /// </summary>
        public const string c_pipeInfoMessageCalcEnded = "CalculationEnded";
        /// <summary>
        /// конец информации от сервера
        /// </summary>
        public const string c_pipeMessageEnd = "<--";
    }
}
