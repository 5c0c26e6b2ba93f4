namespace SonPRG2M
{
    using System;
    using System.IO;
    using System.IO.Ports;
    using System.Threading;

    /// <summary>
    /// Serial port with asynchronous line I/O. Each write and read runs on a worker thread. When
    /// the I/O has ended its event is posted to the thread that started it, where that thread has a
    /// message loop (its wait loops pump messages), else raised from the worker thread: Mono's
    /// controls are not safe to change from another thread.
    /// </summary>
    public class Rs232 : SerialPort
    {
        public delegate void delegate_DataTransmitted(Rs232 Source, string str_WritingLine);
        public delegate void delegate_DataReceived(Rs232 Source, string str_ReadingLine);
        public delegate void delegate_ReadingTimeOut(Rs232 Source, string str_Message);

        public event delegate_DataTransmitted event_DataTransmitted;
        public event delegate_DataReceived event_DataReceived;
        public event delegate_ReadingTimeOut event_ReadingTimeOut;

        /// <summary>
        /// Whether a reading time-out should be reported to the user by the handler.
        /// </summary>
        public bool bool_MessageIsNeeded;

        // Reads that overlap take the port one after another.
        private readonly object object_ReadLock = new object();

        /// <summary>
        /// Writes the line and NewLine on a worker thread, then raises event_DataTransmitted. The
        /// port's stream is taken here, so a closed port throws to the caller.
        /// </summary>
        public void AsyncWriteLine(string str_Line)
        {
            Stream stream_Port = BaseStream;
            byte[] bytes_Line = Encoding.GetBytes(str_Line + NewLine);
            SynchronizationContext context_Caller = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    stream_Port.Write(bytes_Line, 0, bytes_Line.Length);
                }
                catch (Exception)
                {
                    return;
                }
                Raise(context_Caller, delegate
                {
                    if (event_DataTransmitted != null)
                    {
                        event_DataTransmitted(this, str_Line);
                    }
                });
            });
        }

        /// <summary>
        /// Reads one line, NewLine included, on a worker thread within ReadTimeout, then raises
        /// event_DataReceived, or event_ReadingTimeOut when the time passes first.
        /// </summary>
        public void AsyncReadLine()
        {
            SynchronizationContext context_Caller = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(delegate
            {
                string str_Line;
                try
                {
                    lock (object_ReadLock)
                    {
                        str_Line = ReadTo(NewLine) + NewLine;
                    }
                }
                catch (TimeoutException exception)
                {
                    Raise(context_Caller, delegate
                    {
                        if (event_ReadingTimeOut != null)
                        {
                            event_ReadingTimeOut(this, exception.Message);
                        }
                    });
                    return;
                }
                catch (Exception)
                {
                    return;
                }
                Raise(context_Caller, delegate
                {
                    if (event_DataReceived != null)
                    {
                        event_DataReceived(this, str_Line);
                    }
                });
            });
        }

        private static void Raise(SynchronizationContext context_Caller, SendOrPostCallback callback_Event)
        {
            if (context_Caller == null)
            {
                callback_Event(null);
            }
            else
            {
                context_Caller.Post(callback_Event, null);
            }
        }
    }
}
