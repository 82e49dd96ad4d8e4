/*
 * Base for request and reply packets sent over the serial port: each subclass sets its request
 * text and timeout, and its parse override decides when the gathered reply is whole. getRequest
 * turns the request text into bytes through StringFactory.StringToHexCode. Incoming chunks build
 * up in data, which each callback later receives. The set methods return the packet itself so they
 * can be chained.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace QuaroTo.Custom_Classes.ClientServer
{
    public abstract class IPacket
    {
        protected String request = "";
        protected String header = StringFactory.GenerateKey(12);
        protected Action<byte[]> callback;
        protected Action<byte[]> errorCallback;
        protected Action<byte[]> timeoutCallback;
        protected int timeout = 2000;
        protected bool callbackHasbeenExecuted = false;
        protected byte[] data;

        public string getHeader()
        {
            // Joins the runtime type name with the generated key, so log lines show which kind of
            // packet they refer to.
            return GetType().Name + "-" + header;
        }

        /// <summary>
        /// Appends a chunk after what is already held: 3 bytes held plus a 2-byte chunk give a new
        /// 5-byte array in that order. The first chunk is stored by reference. The base never sets
        /// packetComplete; overrides do that once their reply is whole.
        /// </summary>
        public virtual void parse(byte[] bytes, ref AutoResetEvent packetComplete)
        {
            if (this.data == null)
                this.data = bytes;
            else
            {
                byte[] a = this.data;
                this.data = new byte[bytes.Length + a.Length];
                System.Buffer.BlockCopy(a, 0, this.data, 0, a.Length);
                System.Buffer.BlockCopy(bytes, 0, this.data, a.Length, bytes.Length);
            }
        }

        public int getTimeout()
        {
            return timeout;
        }

        public virtual byte[] getRequest()
        {
            return StringFactory.StringToHexCode(request);
        }

        public virtual void setData(params object[] data) { }

        public IPacket setCallback(Action<byte[]> callback)
        {
            this.callback = callback;
            return this;
        }

        /// <summary>
        /// Runs the callback at most once per instance, and a later call only logs a warning. The
        /// callback runs on a task, so it may still be running after parse has returned.
        /// </summary>
        internal void executeCallback()
        {
            if (callbackHasbeenExecuted)
            {
                Logger.Warn("Multiple callback execution stopped!");
                return;
            }
            callbackHasbeenExecuted = true;
            if (callback != null)
                Task.Factory.StartNew(() => callback(data));
        }

        public virtual void onError(Exception ex)
        {
            Logger.Error("Packet [", getHeader(), "] has an unexpected error!");
            // The error callback receives whatever data has gathered, which may be null; without
            // an error callback the exception itself is logged.
            if (errorCallback != null)
                Task.Factory.StartNew(() => errorCallback(data));
            else
                ExceptionLogger.LogError(ex);
        }

        public IPacket setErrorCallback(Action<byte[]> callback)
        {
            this.errorCallback = callback;
            return this;
        }

        public virtual void onTimeout()
        {
            Logger.Warn("Packet [", getHeader(), "] has timed out!");
            if (timeoutCallback != null)
                Task.Factory.StartNew(() => timeoutCallback(data));
        }

        public IPacket setTimeoutCallback(Action<byte[]> callback)
        {
            this.timeoutCallback = callback;
            return this;
        }
    }
}
