/*
 * Tests the shared configuration readers and writers, the GUI message queue, the register range
 * lookup and the frame text formatting. Each test builds its own temporary files or inputs, except
 * the queue test, which uses the process-wide queue instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Common.CommissioningConstants;
using Common.CommissioningInfoFromXml;
using Common.CommissioningRegisterInfo;
using Common.ConfigurationFileManager;
using Common.CustomQueues.ProducerConsumer.Queues;
using Common.EventArguments;
using Common.RegistersManager;
using Xunit;

namespace ZentaNex.Tests
{
    public class CommonTests
    {
        [Fact]
        public void MeshConfigurationFileIsWrittenAndReadBack()
        {
            // GetTempFileName creates an empty file, and the writer fills it before the reader
            // opens the same path.
            string file = Path.GetTempFileName();
            new MeshLiteConfigurationFileWriter(file).WriteConfigurations(new List<MeshRegister> {
                new MeshRegister("214", "5"), new MeshRegister("320", "136") });

            List<MeshRegister> read = new List<MeshRegister>();
            // A zero return means the read succeeded. The registers come back in the order they
            // were written.
            Assert.Equal(0, new MeshLiteConfigurationFileReader(file).ReadConfigurations(ref read));
            Assert.Equal(new[] { "214=5", "320=136" }, read.ConvertAll(r => r.Reg + "=" + r.Val));
        }

        /// <summary>
        /// The cases cover text that is not a number, an empty value, and 256, which is one past
        /// the largest byte value.
        /// </summary>
        [Theory]
        [InlineData("abc")]
        [InlineData("")]
        [InlineData("256")]
        public void ConfigurationReadersRefuseABadValue(string value)
        {
            string meshFile = Path.GetTempFileName(), modQFile = Path.GetTempFileName();
            // The comment line comes first, so the reader has to get past it before it reaches the
            // bad value.
            File.WriteAllText(meshFile, "# comment\n202=" + value + "\n");
            File.WriteAllText(modQFile, "400=" + value + "\n");
            List<MeshRegister> mesh = new List<MeshRegister>();
            List<MBusRegister> mbus = new List<MBusRegister>();
            // Both readers report a bad value by returning -1.
            Assert.Equal(-1, new MeshLiteConfigurationFileReader(meshFile).ReadConfigurations(ref mesh));
            Assert.Equal(-1, new MBusP5ModQConfigurationFileReader(modQFile).ReadConfigurations(ref mbus));
            File.Delete(meshFile);   // the readers closed their files
            File.Delete(modQFile);
        }

        [Fact]
        public void QueueGivesItemsInOrderAndNullAfterTheTimeout()
        {
            MainGuiWindowQueueMBus q = MainGuiWindowQueueMBus.Instance;
            // The queue is a single shared instance, so anything left over from other code is
            // drained first. Otherwise "a" might not be the first item consumed.
            while (q.Consume(10) != null) { }
            // The producer waits 100 ms, so the first Consume has to block until the item arrives.
            new Thread(() => { Thread.Sleep(100); q.Produce("a"); q.Produce("b"); }).Start();
            Assert.Equal("a", q.Consume(2000));
            Assert.Equal("b", q.Consume(10));
            DateTime start = DateTime.Now;
            Assert.Null(q.Consume(200));
            // Checking for 190 ms instead of 200 ms leaves room for timer granularity while still
            // proving that Consume waited before returning null.
            Assert.True((DateTime.Now - start).TotalMilliseconds >= 190);
        }

        [Fact]
        public void RegisterRangesComeFromTheShippedFileOrTheGivenList()
        {
            RegistersInfoFromXml ranges = new RegistersInfoFromXml(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigTool", "Mesh", "Info_ML_03_16.xml"));
            Assert.Equal(0, ranges.InitRegisterInfo());
            Assert.Equal(15, ranges.GetInfo(false).Count);
            // The lookups below still work after the file is closed, so the ranges stay in memory.
            ranges.CloseXmlFile();
            Assert.Equal(2, ranges.FindMinimumFromRegister(214));
            Assert.Equal(232, ranges.FindMaximumFromRegister(320));
            // A register that is not in the file gives -1.
            Assert.Equal(-1, ranges.FindDefaultFromRegister(999));

            RegistersInfoFromXml missing = new RegistersInfoFromXml(Path.Combine(Path.GetTempPath(), "Info_ML_none.xml"));
            // A missing file gives -3. SetInfo then supplies the ranges in its place, so the
            // maximum for 214 becomes 100 from the given list.
            Assert.Equal(-3, missing.InitRegisterInfo());
            List<RegisterInfo> fallback = new List<RegisterInfo> { new RegisterInfo { Register = 214, MinValue = 2, MaxValue = 100, DefValue = 5 } };
            missing.SetInfo(ref fallback);
            Assert.Equal(100, missing.FindMaximumFromRegister(214));
        }

        [Fact]
        public void FrameTextShowsACarriageReturnBeforeTheLastOneAsADot()
        {
            // The bytes are 'O', 'K', CR and CR. The text form shows the first CR as a dot and
            // leaves the last one out, while the hex form lists all four bytes and ends with a CR.
            SerialFrameReceived frame = new SerialFrameReceived(new byte[] { 0x4F, 0x4B, 0x0D, 0x0D }, MsgDirection.IN);
            Assert.Equal("IN:   OK.", frame.MessageASCII);
            Assert.Equal("IN:   4f 4b 0d 0d \r", frame.MessageBCD);
        }
    }
}
