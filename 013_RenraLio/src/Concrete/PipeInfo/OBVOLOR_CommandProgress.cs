using System;
using System.Collections.Generic;
using RenraLio.Abstract.PipeInfo;
using OBVOLOR_AddDataCalculatorInterfaces.Infrastructure.Enums;
using OBVOLOR_CommonLibrary.Exceptions;
using RenraLio.Infrastructure;


namespace RenraLio.Concrete.PipeInfo
{
    /// <summary>
    /// состояние выполнения комманды
    /// </summary>
    public class OBVOLOR_CommandProgress : OBVOLOR_BasePipeInfo, IXEP_CommandProgress
    {
        /// <summary>
        /// конструктор
        /// </summary>
        public OBVOLOR_CommandProgress()
            : base()
        {
            m_progressPercentage = 0;
        }

        /// <summary>
        /// получить информацию
        /// </summary>
        /// <returns>инфомация</returns>
        public override string GetMessage()
        {
            // Code 7 marks progress. Percentage 40, command Unknown and message "x" give
            // "7$OBVOLOR_PROGRESS->PERCENTAGE:40&COMMAND:Unknown&MESSAGE:x<--".
            int finalInt = 7;
            string finalMessage = finalInt.ToString();
            finalMessage += OBVOLOR_PipeHelp.c_pipeMessageCodeEnd;
            finalMessage += OBVOLOR_PipeHelp.c_pipeProgressMessage;
            //percentage 
            WriteAtt(ref finalMessage, 
                OBVOLOR_PipeHelp.c_pipePercentageAtt,
                ProgressPercentage.ToString());
            finalMessage += OBVOLOR_PipeHelp.c_pipeAttDivider;
            //command type
            WriteAtt(ref finalMessage, 
                OBVOLOR_PipeHelp.c_pipeCommandTypeAtt,
                CommandType.ToString());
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
        public override void ReadFromProgressMessage(string value)
        {
            string cloneValue = (string)value.Clone();
            // Fields are reset first, so an attribute missing from the input leaves its default
            // rather than a value from an earlier parse.
            CommandType = OBVOLOR_eAppCommands.Unknown;
            this.m_progressPercentage = 0;
            Message = string.Empty;
            //отделить сообщение
            var codeEndIndex = cloneValue.IndexOf(OBVOLOR_PipeHelp.c_pipeMessageCodeEnd);
            //не найден
            if (codeEndIndex == -1)
            {

            }
            else
            {
                //удалить кол-во символов в сообщении
                cloneValue = cloneValue.Remove(0, codeEndIndex + 1);
                //заменить
                cloneValue = cloneValue.Replace(OBVOLOR_PipeHelp.c_pipeInfoMessage, string.Empty);
                // Both the info and the progress prefixes are removed, so text from the base class
                // parses too. "6$OBVOLOR_INFO->COMMAND:Unknown&MESSAGE:hi<--" reduces to
                // "COMMAND:Unknown&MESSAGE:hi".
                cloneValue = cloneValue.Replace(OBVOLOR_PipeHelp.c_pipeProgressMessage, string.Empty);
                cloneValue = cloneValue.Replace(OBVOLOR_PipeHelp.c_pipeMessageEnd, string.Empty);
                cloneValue = cloneValue.Replace(OBVOLOR_PipeHelp.c_pipeMessageCodeEnd, string.Empty);
                // Splits on "&". Empty pieces, such as those from a doubled divider, are dropped.
                string[] items = cloneValue.Split(new string[] { OBVOLOR_PipeHelp.c_pipeAttDivider }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var sbItem in items)
                {
                    //разделить атрибуты
                    string[] sbValues = sbItem.Split(new string[] { OBVOLOR_PipeHelp.c_pipeAttValue }, 2, StringSplitOptions.RemoveEmptyEntries);
                    //атрибут без значения
                    if (sbValues.Length < 2)
                    {
                        // "MESSAGE:" splits into a single piece because empty entries are removed,
                        // so it is skipped and Message stays empty.
                        continue;
                    }
                    //если процент выполняемой комманды
                    if (sbValues[0] == OBVOLOR_PipeHelp.c_pipePercentageAtt)
                    { 
                        int value2 = 0;
                        //попытка получить значение
                        if (int.TryParse(sbValues[1], out value2))
                        {
                           // A number outside 0..100, such as 150, parses but then reaches the
                           // setter's range check.
                           ProgressPercentage = value2;
                        }
                    }
                    //если имя выполняетой комманды
                    else if (sbValues[0] == OBVOLOR_PipeHelp.c_pipeCommandTypeAtt)
                    {
                        OBVOLOR_eAppCommands result = OBVOLOR_eAppCommands.Unknown;
                        // Enum.TryParse here is case-sensitive and also accepts numeric strings. A
                        // name it does not know leaves CommandType as Unknown.
                        if (Enum.TryParse(sbValues[1], out result))
                        {
                            CommandType = result;
                        }
                    }
                    //если дополнительная информация
                    else if (sbValues[0] == OBVOLOR_PipeHelp.c_pipeMessageAtt)
                    { 
                        // Everything after the first ":" of the item is kept. "MESSAGE:a:b"
                        // gives "a:b".
                        Message = sbValues[1]; 
                    }
                }
            }
        }

        /// <summary>
        /// записать атрибут в сообщение
        /// </summary>
        /// <param name="data">сообщение</param>
        /// <param name="name">имя</param>
        /// <param name="value">значение</param>
        private void WriteAtt(ref string data, string name, string value)
        {
            data += name;
            data += OBVOLOR_PipeHelp.c_pipeAttValue;
            data += value;
        }

        /// <summary>
        /// значение процентов
        /// </summary>
        public int ProgressPercentage
        {
            get
            {
                return m_progressPercentage;
            }
            set
            {
                // The valid range is 0 to 100 inclusive.
                OBVOLOR_Exceptions.CheckBool<ArgumentException>(value < 0 || value > 100);
                m_progressPercentage = value;
            }
        }

        /// <summary>
        /// процент выполнения
        /// </summary>
        private int m_progressPercentage;
    }
}
