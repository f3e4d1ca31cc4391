using System;
using RenraLio.Abstract.Pipe;
using RenraLio.Abstract.PipeInfo;
using OBVOLOR_CommonLibrary.Exceptions;


namespace RenraLio.Concrete.PipeInfo
{
    /// <summary>
    /// оправка сообщения о состоянии выполнения комманды
    /// </summary>
    public class OBVOLOR_PipeInfoWriter : IXEP_PipeInfoWriter
    {
        /// <summary>
        /// компонент для записи\чтения из канала
        /// </summary>
        public IXEP_PipeString PipeWriter
        {
            private get;
            set;
        }

        /// <summary>
        /// записать результат
        /// </summary>
        /// <param name="pipeInfo">результат</param>
        public void Write(IXEP_PipeInfo pipeInfo)
        {
            // Both the info and PipeWriter are checked before anything is sent. The command server
            // assigns PipeWriter for each command.
            OBVOLOR_Exceptions.CheckNull<ArgumentException>(new object[]{pipeInfo});
            OBVOLOR_Exceptions.CheckNull<InvalidOperationException>(new object[] { this.PipeWriter });
            // The serialized text goes out as one pipe message. GetMessage output is never empty,
            // since it always starts with a code.
            PipeWriter.WriteString(pipeInfo.GetMessage());
        }
    }
}
