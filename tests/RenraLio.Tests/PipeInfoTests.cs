/*
 * Checks the text form of pipe progress and info messages, and the writer that sends them. A
 * message built by GetMessage is read back by ReadFromProgressMessage into a second object that
 * starts with different values, so each assertion proves the parse overwrote them. An info message
 * has no PERCENTAGE field and parses with percentage 0. RecordingPipe keeps every string it is
 * asked to write, and ListLogger keeps log lines for the pipe string tests in the other file.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;
using OBVOLOR_AddDataCalculatorInterfaces.Infrastructure.Enums;
using RenraLio.Abstract.Pipe;
using RenraLio.Concrete.PipeInfo;
using Xunit;

namespace RenraLio.Tests
{
    public class PipeInfoTests
    {
        [Fact]
        public void ProgressMessageIsParsedBack()
        {
            // CommandType is left unset, and the expected text shows it as Unknown.
            var sent = new OBVOLOR_CommandProgress { ProgressPercentage = 40, Message = "x" };
            string text = sent.GetMessage();
            Assert.Equal("7$OBVOLOR_PROGRESS->PERCENTAGE:40&COMMAND:Unknown&MESSAGE:x<--", text);

            // Starting from 90 and "old" means the asserts below can only pass if parsing replaced
            // both values.
            var read = new OBVOLOR_CommandProgress { ProgressPercentage = 90, Message = "old" };
            read.ReadFromProgressMessage(text);
            Assert.Equal(40, read.ProgressPercentage);
            Assert.Equal(OBVOLOR_eAppCommands.Unknown, read.CommandType);
            Assert.Equal("x", read.Message);

            // Text after a colon, as in a file path, is part of the message.
            read.ReadFromProgressMessage(new OBVOLOR_CommandProgress { ProgressPercentage = 50, Message = @"C:\out\a.txt failed" }.GetMessage());
            Assert.Equal(@"C:\out\a.txt failed", read.Message);
        }

        [Fact]
        public void InfoMessageHasItsFormAndParsesAsProgressWithoutPercentage()
        {
            string text = new OBVOLOR_BasePipeInfo { Message = "hi" }.GetMessage();
            Assert.Equal("6$OBVOLOR_INFO->COMMAND:Unknown&MESSAGE:hi<--", text);

            // Starting at 90 shows that text without a PERCENTAGE field resets the percentage to 0
            // instead of keeping the old value.
            var read = new OBVOLOR_CommandProgress { ProgressPercentage = 90 };
            read.ReadFromProgressMessage(text);
            Assert.Equal(0, read.ProgressPercentage);
            Assert.Equal("hi", read.Message);
        }

        [Fact]
        public void InfoWriterSendsTheMessageThroughItsPipeWriter()
        {
            var writer = new OBVOLOR_PipeInfoWriter();
            var info = new OBVOLOR_BasePipeInfo { Message = "m" };
            // With no PipeWriter assigned, Write throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => writer.Write(info));

            var pipe = new RecordingPipe();
            writer.PipeWriter = pipe;
            // A null message is refused even once a pipe is set, and the single entry checked
            // below shows nothing reached the pipe for it.
            Assert.Throws<ArgumentException>(() => writer.Write(null));
            writer.Write(info);
            // The pipe receives exactly the GetMessage text, once.
            Assert.Equal(new[] { info.GetMessage() }, pipe.Written);
        }

        /// <summary>
        /// Only WriteString(string) does work here; reading or writing an int throws
        /// NotSupportedException, so any use of those members surfaces as a failure.
        /// </summary>
        private class RecordingPipe : IXEP_PipeString
        {
            public readonly List<string> Written = new List<string>();
            /// <summary>
            /// Both setters discard their value, because the writer test never touches a real
            /// stream.
            /// </summary>
            public System.IO.Pipes.PipeStream PipeStream { set { } }
            public int BufferSize { set { } }
            public string ReadString() => throw new NotSupportedException();
            public void WriteString(int outValue) => throw new NotSupportedException();
            public void WriteString(string outString) => Written.Add(outString);
        }
    }

    /// <summary>
    /// Each entry is stored as the category, a space and the message.
    /// </summary>
    internal class ListLogger : ILoggerFacade
    {
        public readonly List<string> Lines = new List<string>();
        public void Log(string message, Category category, Priority priority) => Lines.Add(category + " " + message);
    }
}
