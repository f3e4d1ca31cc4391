using OBVOLOR_AddDataCalculatorInterfaces.Infrastructure.Enums;


namespace RenraLio.Abstract.PipeInfo
{
    /// <summary>
    /// состояние выполнения комманды
    /// </summary>
    public interface IXEP_CommandProgress : IXEP_PipeInfo
    {
        /// <summary>
        /// десериализция информации
        /// </summary>
        /// <param name="value">данные</param>
        void ReadFromProgressMessage(string value);

        /// <summary>
        /// тип комманды
        /// </summary>
        OBVOLOR_eAppCommands CommandType
        {
            get;
            set;
        }

        /// <summary>
        /// процент выполнения комманды
        /// </summary>
        int ProgressPercentage
        {
            get;
            // The implementation accepts only 0 to 100. The value is sent as the PERCENTAGE
            // attribute.
            set;
        }

    }
}
