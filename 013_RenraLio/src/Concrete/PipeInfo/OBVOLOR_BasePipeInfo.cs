using RenraLio.Abstract.PipeInfo;
using OBVOLOR_AddDataCalculatorInterfaces.Infrastructure.Enums;
using RenraLio.Infrastructure;


namespace RenraLio.Concrete.PipeInfo
{
    /// <summary>
    /// базовая формация данных о выполяемой комаеде
    /// </summary>
    public class OBVOLOR_BasePipeInfo : IXEP_BasePipeInfo
    {
        /// <summary>
        /// конструктор
        /// </summary>
        public OBVOLOR_BasePipeInfo()
        {
            CommandType = OBVOLOR_eAppCommands.Unknown;
            Message = string.Empty;
        }

        /// <summary>
        /// получить информацию
        /// </summary>
        /// <returns>инфомация</returns>
        public virtual string GetMessage()
        {
            // The leading code and "$" let the reader drop everything up to the first "$". With
            // defaults the output is "6$OBVOLOR_INFO->COMMAND:Unknown&MESSAGE:<--".
            int finalInt = 6;
            string finalMessage = finalInt.ToString();
            finalMessage += OBVOLOR_PipeHelp.c_pipeMessageCodeEnd;
            finalMessage += OBVOLOR_PipeHelp.c_pipeInfoMessage;
            //command type
            WriteAtt(ref finalMessage,
               OBVOLOR_PipeHelp.c_pipeCommandTypeAtt,
               CommandType.ToString());
            // Attributes are joined by "&". Message is written as is, so a "&", ":", "$" or "<--"
            // inside it changes how the text is parsed back.
            finalMessage += OBVOLOR_PipeHelp.c_pipeAttDivider;
            //message
            WriteAtt(ref finalMessage,
               OBVOLOR_PipeHelp.c_pipeMessageAtt,
               Message);
            finalMessage += OBVOLOR_PipeHelp.c_pipeMessageEnd;
            return finalMessage;
        }

        /// <summary>
        /// десериализция информации
        /// </summary>
        /// <param name="value">данные</param>
        public virtual void ReadFromProgressMessage(string value)
        {
        }

        /// <summary>
        /// записать атрибут в сообщение
        /// </summary>
        /// <param name="data">сообщение</param>
        /// <param name="name">имя</param>
        /// <param name="value">значение</param>
        private void WriteAtt(ref string data, string name, string value)
        {
            // Appends "name:value" with no divider. The caller adds "&" between attributes.
            data += name;
            data += OBVOLOR_PipeHelp.c_pipeAttValue;
            data += value;
        }

        /// <summary>
        /// команда
        /// </summary>
        public OBVOLOR_eAppCommands CommandType
        {
            get ;
            set;
        }

        /// <summary>
        /// дополнительная информация
        /// </summary>
        public string Message
        {
            get ;
            set;
        }

    }
}
