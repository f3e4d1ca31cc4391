using RenraLio.Abstract.Pipe;
using OBVOLOR_CommonLibrary.Exceptions;
using System;
using OBVOLOR_Prism.Extension;
using Microsoft.Practices.Prism.Logging;
using System.IO.Pipes;
using System.Text;


namespace RenraLio.Concrete.Pipe
{
    /// <summary>
    /// cоздание, чтение и запись в канал
    /// </summary>
    public class OBVOLOR_PipeString
        : IXEP_PipeString
        , IXEP_PipeWriter
    {
        /// <summary>
        /// добавочное сообщение для int
        /// </summary>
        public const string c_messageAdd4Int = "_OBVOLOR_";

        /// <summary>
        /// конструктор 
        /// </summary>
        /// <param name="logger">логгер</param>
        public OBVOLOR_PipeString(ILoggerFacade logger)
        {
            m_logger = logger;
            BufferSize = 256;
            m_name = "OBVOLOR_PipeString";
            PipeStream = null;
        }

        /// <summary>
        /// прочесть последовательность из канала
        /// </summary>
        public string ReadString()
        {
            m_logger.Log(m_name, string.Format("read attemp -> BufferSize:{0}, PipeStream is null:{1}",
                 BufferSize,
                 (PipeStream == null)));
            byte[] bytes = new byte[BufferSize] ;
            // One Read returns at most BufferSize bytes. With 256 bytes that is 128 UTF-16
            // characters.
            PipeStream.Read(bytes, 0, BufferSize);
            string finalIn = Encoding.Unicode.GetString(bytes);
            // The unused tail of the buffer is zero bytes, which decode to NUL characters. For
            // example, "12" fills 4 bytes and leaves 126 NUL characters, which the trim removes.
            finalIn = finalIn.Trim(Convert.ToChar(0));
            m_logger.Log(m_name, "read done ->"+ finalIn);
            const string c_addMessage4Integer = c_messageAdd4Int;
            if (finalIn.EndsWith(c_addMessage4Integer))
            {
                // Integer replies carry the suffix. "3_OBVOLOR_" becomes "3". Replace removes
                // every occurrence of the suffix, not only the trailing one.
                finalIn = finalIn.Replace(c_addMessage4Integer, string.Empty);
            }
            return finalIn;
        }
        /// <summary>
        /// записать int в канал
        /// </summary>
        /// <param name="outValue">значение</param>
        public void WriteString(int outValue)
        {
            // For example, 5 is sent as "5_OBVOLOR_".
            string result = outValue.ToString() + c_messageAdd4Int;
            WriteString(result);
        }
        /// <summary>
        /// записать последовательность символов в канал
        /// </summary>
        /// <param name="outString">последовательность</param>
        public void WriteString(string outString)
        {
            // A null or empty string goes to the ArgumentException check before anything is
            // written.
            OBVOLOR_Exceptions.CheckBool<ArgumentException>(string.IsNullOrEmpty(outString));
            m_logger.Log(m_name, string.Format("write attemp -> BufferSize:{0}, PipeStream is null:{1}, WriteString:{2}",
                BufferSize,
                (PipeStream == null),
                outString));
            if (PipeStream != null && PipeStream.IsConnected)
            {
                m_logger.Log(m_name, "pipe is connected WaitForPipeDrain -> started !");
                // Waits until the client has read everything written earlier before this message
                // is sent.
                PipeStream.WaitForPipeDrain();
                m_logger.Log(m_name, "pipe is connected WaitForPipeDrain -> ended !");
            }
                
            // UTF-16 little-endian without a byte order mark, the same encoding ReadString decodes
            // with.
            byte[] outBytes = new UnicodeEncoding().GetBytes(outString) ;
            // Checked again because the client may disconnect during the drain. Write errors are
            // only logged, never thrown.
            if (PipeStream != null && PipeStream.IsConnected)
            {
                try
                {
                    PipeStream.Write(outBytes, 0, outBytes.Length);
                    PipeStream.Flush();
                    m_logger.Log(m_name, string.Format("write succesful -> BufferSize:{0}, PipeStream is null:{1}, WriteString:{2}",
                                     BufferSize,
                                     (PipeStream == null),
                                     outString));
                }
                catch (Exception ex)
                {
                    m_logger.Log(m_name, ex.ToString());
                }
                
            }  
        }
        /// <summary>
        /// размер буфера для считывания
        /// </summary>
        public int BufferSize
        {
            private get ;
            set ;
        }
        /// <summary>
        /// канал
        /// </summary>
        public PipeStream PipeStream
        {
            private get;
            set;
        }

        /// <summary>
        /// логгер
        /// </summary>
        private readonly ILoggerFacade m_logger;
        /// <summary>
        /// имя класса
        /// </summary>
        private readonly string m_name;
    }
}
