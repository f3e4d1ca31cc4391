using OBVOLOR_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace RenraLio.Abstract.PipeInfo
{
    /// <summary>
    /// базовый класс информации о выполняемой комманде
    /// </summary>
    public interface IXEP_BasePipeInfo : IXEP_PipeInfo
    {
        /// <summary>
        /// тип комманды
        /// </summary>
        OBVOLOR_eAppCommands CommandType
        {
            get;
            // Written to the COMMAND attribute by enum name and read back with Enum.TryParse.
            set;
        }

        /// <summary>
        /// десериализция информации
        /// </summary>
        /// <param name="value">данные</param>
        void ReadFromProgressMessage(string value);
    }
}
