/*
 * Serves bytes through a named pipe. OpenPipe creates a write-only server with one instance and
 * blocks until a reader connects; after that, WriteOnPipe pushes data and ClosePipe closes the
 * stream. The stream field is null until OpenPipe returns, so the calls must come in that order.
 */
using System;
using System.IO;
using System.IO.Pipes;

namespace ZentaNex
{
    class PipeBuiltIn
    {
        String sPipeName;
        NamedPipeServerStream npssPipeStream;
        StreamWriter swWriter;

        public PipeBuiltIn(String pPipenName)
        {
            sPipeName = pPipenName;
        }

        public int OpenPipe()
        {
            npssPipeStream = new NamedPipeServerStream(sPipeName, PipeDirection.Out, 1, Type.GetType("Mono.Runtime") != null ? PipeTransmissionMode.Byte : PipeTransmissionMode.Message, PipeOptions.WriteThrough, 65536, 65536);
            npssPipeStream.WaitForConnection();
            return 0;
        }

        public void WriteOnPipe(byte[] pBuffer, int pLength)
        {
            try
            {
                npssPipeStream.Write(pBuffer, 0, pLength);
                npssPipeStream.Flush();
                npssPipeStream.Flush();
            }
            catch (Exception)
            {
                // Any write or flush failure reaches callers as SRToolException, whatever its
                // original type.
                throw new SRToolException("Pipe Disconnected");
            }
        }

        public void ClosePipe()
        {
            npssPipeStream.Close();
        }
    }
}
