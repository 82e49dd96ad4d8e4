using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using GalroNex.Custom_Classes;
using QuaroTo.Custom_Classes.Support;

namespace QuaroTo.Custom_Classes.ClientServer
{
    /// <summary>
    /// Sends queued packets one at a time. Each packet gets a new processor thread that writes the
    /// request and waits on waitHandle, which is set either by the packet's parse or by
    /// timeoutThread.
    /// </summary>
    public class RequestHandler
    {

        private Queue<IPacket> requestQueue;
        private Thread processor;
        private AutoResetEvent waitHandle;
        private IPacket activePacket;
        private bool isTimedout = false;
        public int timeouts = 0;

        /// <summary>
        /// Page numbers per record id, filled by RecordPacket. Keys are boxed ints, so lookups must
        /// use int ids.
        /// </summary>
        public Dictionary<Object, int> RecordListRegistery = new Dictionary<Object, int>();
        private byte[] data;

        public RequestHandler()
        {
            this.requestQueue = new Queue<IPacket>();
            this.waitHandle = new AutoResetEvent(false);
            // Created but not started. Its state is Unstarted, so the first request() starts a
            // fresh thread.
            this.processor = new Thread(processorThread);
            this.RecordListRegistery = new Dictionary<object, int>();
        }

        private void processorThread()
        {
            isTimedout = false;
            // The queue and the processor are only checked and changed under its lock, so a
            // request() cannot come between the empty check and the end of the chain.
            lock (this.requestQueue)
            {
                // An empty queue ends the chain. The processor left here is unstarted, so the
                // next request() starts it.
                if (this.requestQueue.Count < 1) { this.processor = new Thread(processorThread); return; }
                this.activePacket = this.requestQueue.Dequeue();
            }
            IPacket packet = this.activePacket;
            Thread processor = Thread.CurrentThread;
            try
            {
                byte[] buffer = packet.getRequest();
                // A Set left by an earlier packet's late reply must not end this packet's wait.
                this.waitHandle.Reset();
                // Started before the write, so the time spent writing counts toward the timeout.
                Thread timeout = new Thread(() => timeoutThread(packet, processor));
                timeout.Start();
                OBBENIAEnvironment.Instance.GetFormManager().GetConnectionDash().getSerialPort().Write(buffer, 0, buffer.Length);
                try
                {
                    this.waitHandle.WaitOne();
                    // Done: chunks that come after it are not handed to it.
                    lock (this.requestQueue) if (this.activePacket == packet) this.activePacket = null;
                    // After a normal finish, the timeout thread is aborted so it cannot fire
                    // during a later packet.
                    if(!isTimedout) timeout.Abort();
                }
                catch (ThreadAbortException) { }
                
            }
            catch (ThreadAbortException) { }
            catch (System.InvalidOperationException ex) 
            {
                packet.onError(ex);
                NotificationManager.Instance.SendErrorNotification(ex.Message);
            }
            catch (System.IO.IOException ex)
            {
                packet.onError(ex);
                ExceptionLogger.LogError(ex);
                NotificationManager.Instance.SendErrorNotification(ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                packet.onError(ex);
                ExceptionLogger.LogError(ex);
                NotificationManager.Instance.SendErrorNotification(ex.Message);
            }
            catch (Exception ex)
            {
                packet.onError(ex);
                ExceptionLogger.LogError(ex);
                NotificationManager.Instance.SendErrorNotification(ApplicationLanguage.REQUESTHANDLER_PACKET_FAILED);
            }
            
            // setup next request
            lock (this.requestQueue)
            try
            {
                // Each processor starts its successor so the queue keeps draining.
                // ThreadAbortException is raised again at the end of its catch, so an aborted
                // processor never gets here, and timeoutThread starts the successor instead.
                this.processor = new Thread(processorThread);
                this.processor.Start();
            }
            catch
            {
                this.processor = new Thread(processorThread);
                this.processor.Start();
            }
        }

        /// <summary>
        /// On timeout of the packet that the given processor sends: raise the flag, stop handing
        /// chunks to that packet, swap in a fresh unsignalled handle so the next packet's wait
        /// starts clear of the Set made here, release the wait on the old one and abort that
        /// processor. Its successor, if it started one, goes on.
        /// </summary>
        private void timeoutThread(IPacket packet, Thread processor)
        {
            Thread.Sleep(packet.getTimeout());
            isTimedout = true;
            lock (this.requestQueue) if (this.activePacket == packet) this.activePacket = null;
            AutoResetEvent handle = this.waitHandle;
            this.waitHandle = new AutoResetEvent(false);
            handle.Set();
            lock (this.requestQueue) processor.Abort(); 
            packet.onTimeout();
            lock (this.requestQueue)
            // Start a new processor only once the aborted one is no longer running or waiting.
            if (this.processor.ThreadState != ThreadState.Running && this.processor.ThreadState != ThreadState.WaitSleepJoin)
            {
                this.processor = new Thread(processorThread);
                this.processor.Start();
                
            }
        }

        public void request(IPacket packet)
        {
            lock (this.requestQueue)
            {
                this.requestQueue.Enqueue(packet);
                // While a timeout is being handled, the start is left to timeoutThread.
                if (this.processor.ThreadState != ThreadState.Running && this.processor.ThreadState != ThreadState.WaitSleepJoin && !isTimedout)
                {
                    this.processor = new Thread(processorThread);
                    this.processor.Start();
                }
            }
        }

        /// <summary>
        /// Reads everything buffered and hands it to the active packet. One reply may span several
        /// calls, so packets gather chunks themselves. Bytes that come while no packet waits (after
        /// a reply or a timeout) are dropped. The handle is passed by ref so the packet sets the
        /// current one.
        /// </summary>
        public void received(ref SerialPort port)
        {
            int bytesLength = port.BytesToRead;
            this.data = new byte[bytesLength];
            port.Read(this.data, 0, bytesLength);

            IPacket packet = activePacket;
            if (packet == null) return;
            Logger.Debug("["+ packet.getHeader() +"]");
            packet.parse(data, ref waitHandle);
        }

    }
}
