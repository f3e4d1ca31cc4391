/*
 * Exercises the string pipe framing and the module's container registrations. One test writes a
 * raw frame into an anonymous pipe and reads it back through OBVOLOR_PipeString. Another shows
 * that an empty string is rejected. The last one initializes RenraLioModule on a Unity container
 * that holds only a logger, then checks what each interface resolves to, including that the pipe
 * string resolver hands out a new instance per call.
 */
using System;
using System.IO.Pipes;
using System.Text;
using Microsoft.Practices.Prism.Logging;
using OBVOLOR_Prism.Interfaces;
using RenraLio.Abstract.Pipe;
using RenraLio.Abstract.PipeInfo;
using RenraLio.Concrete.Pipe;
using RenraLio.Concrete.PipeInfo;
using RenraLio.Module;
using Unity;
using Xunit;

namespace RenraLio.Tests
{
    public class PipeStringAndModuleTests
    {
        [Fact]
        public void ResultCodeFrameIsReadBackAsTheNumber()
        {
            // The server end writes, and the client end, built from the server's handle, reads;
            // both are disposed when the block ends.
            using (var server = new AnonymousPipeServerStream(PipeDirection.Out))
            using (var client = new AnonymousPipeClientStream(PipeDirection.In, server.ClientSafePipeHandle))
            {
                // The frame that WriteString(5) sends: "5" + suffix, UTF-16 little-endian.
                byte[] frame = Encoding.Unicode.GetBytes(5 + OBVOLOR_PipeString.c_messageAdd4Int);
                server.Write(frame, 0, frame.Length);
                server.Flush();

                var reader = new OBVOLOR_PipeString(new ListLogger()) { PipeStream = client };
                // ReadString returns the digits without the c_messageAdd4Int suffix, as text
                // rather than as a number.
                Assert.Equal("5", reader.ReadString());
            }
        }

        [Fact]
        public void EmptyStringIsRefusedBeforeWriting()
        {
            var writer = new OBVOLOR_PipeString(new ListLogger());
            // No PipeStream is set, so the ArgumentException comes from the argument check before
            // any stream is used.
            Assert.Throws<ArgumentException>(() => writer.WriteString(string.Empty));
        }

        [Fact]
        public void ModuleRegistersServersAndResolvers()
        {
            var container = new UnityContainer();
            // OBVOLOR_PipeString takes an ILoggerFacade in its constructor, so resolving it
            // through the module needs this registration.
            container.RegisterInstance<ILoggerFacade>(new ListLogger());
            new RenraLioModule(container).Initialize();

            Assert.IsType<OBVOLOR_PipeServer>(container.Resolve<IXEP_PipeServer>());
            Assert.IsType<OBVOLOR_StopMessagePipeServer>(container.Resolve<IXEP_StopMessagePipeServer>());
            Assert.IsType<OBVOLOR_CommandProgress>(container.Resolve<IXEP_CommandProgress>());
            var strings = container.Resolve<IXEP_Resolver<IXEP_PipeString>>();
            IXEP_PipeString first = strings.Resolve();
            Assert.IsType<OBVOLOR_PipeString>(first);
            // A second Resolve returns a different object, so each caller gets its own pipe
            // string.
            Assert.NotSame(first, strings.Resolve());
            Assert.IsType<OBVOLOR_PipeInfoWriter>(container.Resolve<IXEP_Resolver<IXEP_PipeInfoWriter>>().Resolve());
        }
    }
}
