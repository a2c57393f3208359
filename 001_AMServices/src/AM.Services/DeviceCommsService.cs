/*
 * Serializes all traffic with one USB HID device through a locked request queue. Other services
 * fill the queue with Notify, and OnServiceDoWork drains it one request per call. Connection verbs
 * create, open or close the device and update the shared status in DeviceStatusData. Packet verbs
 * split the packet's byte stream into 65-byte HID reports, write them, then read reports back
 * until a framed reply is found. A failed exchange closes the device, waits four seconds, reopens
 * it and retries, up to 20 attempts. Each recognized request ends with its completion routine, and
 * a parsed reply is first offered to the monitor and VPR events.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;
using UsbLibrary;
using AM.Protocol.Usb;
using Alletor.Framework;
using Alletor.Framework.Services;

namespace AM.Services
{
    public class DeviceCommsService : BaseWorkerService
    {
        #region constants

        const ushort VENDOR_ID = 0xC1CA;
        const ushort PRODUCT_ID = 0x0021;

        /// <summary>
        /// Backlog above which OnServiceDoWork sets defaultSleepTime to 0.
        /// </summary>
        const int CRITICAL_QUEUE_SIZE = 16;
        const int THREAD_SLEEP = 10;
        const int THREAD_SLEEP_TIMEOUT = 4000;
        const int INITIAL_QUEUE_SIZE = 256;
        const int HID_REPORT_SIZE = 65;
        /// <summary>
        /// Attempts per packet exchange; half of it (10) also caps the reports one ReadDevice call
        /// will read.
        /// </summary>
        const int PACKET_RETRY_COUNT = 20;
        /// <summary>
        /// Requests that arrive while this many are already queued are dropped without a completion
        /// callback.
        /// </summary>
        const int MAX_QUEUE_SIZE = 512;
        #endregion

        #region members

        // synchronization
        private object syncObject;

        // service queue
        private Queue<DeviceCommsData> commandQueue;

        // USB HID plumbing
        private UsbHidDevice hidDevice;
        /// <summary>
        /// Reallocated at the start of each ReadDevice and reused for every report read in that
        /// call.
        /// </summary>
        private byte[] bufferRx;
        private byte[] bufferTx;
        /// <summary>
        /// Holds the framed reply from the last ReadDevice, which PacketFactory parses after a
        /// successful exchange; a new buffer is allocated before every read attempt.
        /// </summary>
        private byte[] usbPacket;
        #endregion

        #region events

        /// <summary>
        /// Raised from OnServiceDoWork, before the request's completion routine, when a parsed
        /// reply carries the matching command; handlers run on the thread that calls
        /// OnServiceDoWork.
        /// </summary>
        public event PacketReceivedHandler MonitorInputPacket;
        public event PacketReceivedHandler MonitorOutputPacket;
        public event PacketReceivedHandler VirtualParameterRequestPacket;

        #endregion

        #region ctor
        public DeviceCommsService()
            : base("Device Comms", THREAD_SLEEP)
        {
            syncObject = new object();
            commandQueue = new Queue<DeviceCommsData>(INITIAL_QUEUE_SIZE);
            bufferRx = new byte[HID_REPORT_SIZE];
            bufferTx = new byte[146];
            usbPacket = new byte[146];

            // Publishes the retry limit through the shared status block; the exchange loop and
            // ReadDevice use the constant directly.
            DeviceStatusData.DeviceInfoSet.MaxRetry = PACKET_RETRY_COUNT;
        }
        #endregion

        #region service methods

        /// <summary>
        /// Discards pending requests without calling their completion routines; a request that has
        /// already been dequeued still runs.
        /// </summary>
        public void Clear()
        {
            lock (syncObject)
            {
                commandQueue.Clear();
            }
        }

        /// <summary>
        /// Splits the byte stream into reports of one zero report-ID byte plus up to 64 data bytes,
        /// in order. The frame count is Length / 64 + 1. A 146-byte stream gives 3 frames carrying
        /// 64, 64 and 18 bytes, a 128-byte stream also gives 3 with the last holding only zeros,
        /// and an empty stream gives one all-zero frame.
        /// </summary>
        private CommsFrame[] FrameHidReports(BaseUsbPacket packet)
        {
            short reportSize = HID_REPORT_SIZE;

            int dataFrames = packet.ByteStream.Length / (reportSize - 1) + 1;
            int iSrc = 0;
            byte[] data = packet.ByteStream;

            CommsFrame[] result = new CommsFrame[dataFrames];

            // iterate each frame 
            for (int frame = 0; frame < dataFrames; frame++)
            {
                CommsFrame hidFrame = new CommsFrame();

                // frame index 0 is the implicit report ID, not visible to the protocol or higher layers
                hidFrame.Frame[0] = 0;

                // compose frame data
                int index = 1;
                for (int i = 0; i < reportSize - 1; i++)
                {
                    // Stops copying once the source is used up; the rest of the last frame keeps
                    // the zeros a new CommsFrame starts with.
                    if (iSrc >= data.Length)
                        break;

                    hidFrame.Frame[index++] = data[iSrc++];
                }

                result[frame] = hidFrame;
            }

            return result;
        }

        private bool IsDeviceConnected()
        {
            return hidDevice != null && hidDevice.IsConnected;
        }

        private bool IsDeviceOpened()
        {
            return hidDevice != null && hidDevice.IsOpen;
        }

        /// <summary>
        /// Thread-safe entry point for other services. QueueSize in the status block is refreshed
        /// on every call, even when the request is dropped because the queue is full.
        /// </summary>
        public void Notify(DeviceCommsData commsData)
        {
            lock (syncObject)
            {
                if (commandQueue.Count < MAX_QUEUE_SIZE)
                {
                    commandQueue.Enqueue(commsData);
                }

                DeviceStatusData.DeviceInfoSet.QueueSize = (uint)commandQueue.Count;
            }
        }

        /// <summary>
        /// Routes a parsed reply by its command: only MOI, MOO and VPR replies raise events, while
        /// the other listed commands and any unlisted command are ignored here.
        /// </summary>
        private void OnNotifyPacketListener(BaseUsbPacket packet)
        {
            switch (packet.Command)
            {
                case UsbPacketAck.COMMAND_ID: break;
                case UsbPacketDbr.COMMAND_ID: break;
                case UsbPacketDbw.COMMAND_ID: break;
                case UsbPacketMoi.COMMAND_ID:
                    if (MonitorInputPacket != null)
                        MonitorInputPacket(packet);
                    break;
                case UsbPacketMoo.COMMAND_ID:
                    if (MonitorOutputPacket != null)
                        MonitorOutputPacket(packet);
                    break;
                case UsbPacketNak.COMMAND_ID: break;
                case UsbPacketNfd.COMMAND_ID: break;
                case UsbPacketPar.COMMAND_ID: break;
                case UsbPacketPaw.COMMAND_ID: break;
                case UsbPacketVpr.COMMAND_ID:
                    if (VirtualParameterRequestPacket != null)
                        VirtualParameterRequestPacket(packet);
                    break;
            }

        }

        /// <summary>
        /// Handles at most one request per call. Only the sleep-time choice and the dequeue happen
        /// under the lock, so Notify callers are not blocked by device I/O or by the four-second
        /// retry waits.
        /// </summary>
        public override void OnServiceDoWork()
        {
            DeviceCommsData cd = null;

            lock (syncObject)
            {
                // While more than 16 requests wait, defaultSleepTime is set to 0 so the backlog
                // drains back to back; it returns to THREAD_SLEEP (10) once 16 or fewer remain.
                if (commandQueue.Count > CRITICAL_QUEUE_SIZE)
                    defaultSleepTime = 0;
                else
                    defaultSleepTime = THREAD_SLEEP;

                if (commandQueue.Count > 0)
                    cd = commandQueue.Dequeue();
            }

            if (cd != null)
            {
                // Verbs without a case here, such as ACTION_NONE, are dequeued and dropped without
                // a completion callback.
                switch (cd.Verb)
                {
                    case DeviceCommsVerb.ACTION_CHECK_CONNECTED:
                        {
                            // The device object is created once, the first time the vendor/product
                            // pair is seen; an ArgumentException from the constructor leaves it
                            // null, so a later check tries again.
                            if (hidDevice == null && UsbHidDevices.IsConnected(VENDOR_ID, PRODUCT_ID))
                            {
                                try
                                {
                                    hidDevice = new UsbHidDevice(VENDOR_ID, PRODUCT_ID);
                                }
                                catch (ArgumentException)
                                {
                                    hidDevice = null;
                                }
                            }

                            // Connected and open maps to Online, connected but closed to
                            // OfflineConnected, and anything else, including no device object, to
                            // Offline. This check is also what reports a device closed after a
                            // failed exchange.
                            if (hidDevice != null && hidDevice.IsConnected && !hidDevice.IsOpen)
                                DeviceStatusData.DeviceInfoSet.DeviceStatus = DeviceStatus.OfflineConnected;
                            else if (hidDevice != null && hidDevice.IsConnected && hidDevice.IsOpen)
                                DeviceStatusData.DeviceInfoSet.DeviceStatus = DeviceStatus.Online;
                            else
                                DeviceStatusData.DeviceInfoSet.DeviceStatus = DeviceStatus.Offline;

                            // The check itself always reports success; callers read the outcome
                            // from DeviceStatus.
                            SignalCompletionRoutine(cd, null, true);
                            break;
                        }

                    case DeviceCommsVerb.ACTION_ONLINE:
                        {
                            bool success = false;

                            // Opening needs an earlier check that created the device object; on
                            // failure the status is left as it was.
                            if (IsDeviceConnected())
                                success = hidDevice.Open();

                            if (success)
                                DeviceStatusData.DeviceInfoSet.DeviceStatus = DeviceStatus.Online;

                            SignalCompletionRoutine(cd, null, success);
                            break;
                        }
                    case DeviceCommsVerb.ACTION_OFFLINE:
                        {
                            bool success = false;
                            if (IsDeviceOpened())
                                hidDevice.Close();

                            // Success means the device is not open afterwards, so going offline
                            // with no device object also succeeds.
                            success = !IsDeviceOpened();

                            if (success)
                                DeviceStatusData.DeviceInfoSet.DeviceStatus = DeviceStatus.Offline;

                            SignalCompletionRoutine(cd, null, success);
                            break;
                        }
                    case DeviceCommsVerb.ACTION_CONFIG_DOWNLOAD:
                    case DeviceCommsVerb.ACTION_CONFIG_UPLOAD:
                    case DeviceCommsVerb.ACTION_FIRMWARE_UPLOAD:
                    case DeviceCommsVerb.ACTION_ONLINE_MONITOR_INPUT:
                    case DeviceCommsVerb.ACTION_ONLINE_MONITOR_OUTPUT:
                    case DeviceCommsVerb.ACTION_ONLINE_PARAMETER_WRITE:
                    case DeviceCommsVerb.ACTION_ONLINE_PARAMETER_READ:
                    case DeviceCommsVerb.ACTION_ONLINE_VPR:
                    case DeviceCommsVerb.ACTION_ONLINE_DSP_BLOCK_WRITE:
                    case DeviceCommsVerb.ACTION_ONLINE_DSP_BLOCK_READ:
                        {
                            // All packet verbs share one write-then-read exchange; if the device
                            // is not open they fail at once without touching it.
                            if (!IsDeviceOpened())
                            {
                                SignalCompletionRoutine(cd, null, false);
                                break;
                            }

                            // build report frames
                            CommsFrame[] frames = FrameHidReports(cd.Packet);

                            uint attempt = 0;
                            bool failed = false;

                            // allow real routines some number of attempts/retries to complete
                            for (; attempt < PACKET_RETRY_COUNT; attempt++)
                            {
                                failed = false;

                                if (WriteDevice(frames))
                                {
                                    // A fresh buffer per attempt means no bytes from an earlier
                                    // attempt remain beyond the new reply.
                                    usbPacket = new byte[UsbDataStream.USB_MAX_PACKET_LENGTH];
                                    ReadDeviceRawResult result = ReadDevice(usbPacket);

                                    if (result == ReadDeviceRawResult.ReadFailure || result == ReadDeviceRawResult.MalformedPacketFailure)
                                    {
                                        failed = true;
                                        DeviceStatusData.DeviceInfoSet.FailedReads++;
                                    }

                                    if (result == ReadDeviceRawResult.RunawayFailure)
                                    {
                                        failed = true;
                                        break;
                                    }

                                    // The sent and received counters move only on a complete
                                    // exchange; a successful write followed by a failed read
                                    // counts nothing as sent.
                                    if (result == ReadDeviceRawResult.Success)
                                    {
                                        DeviceStatusData.DeviceInfoSet.SentPackets++;
                                        DeviceStatusData.DeviceInfoSet.ReceivedPackets++;
                                        break;
                                    }
                                }
                                else
                                {
                                    failed = true;
                                    DeviceStatusData.DeviceInfoSet.FailedWrites++;
                                }

                                if (failed)
                                {
                                    hidDevice.Close();
                                    System.Threading.Thread.Sleep(THREAD_SLEEP_TIMEOUT);
                                    hidDevice.Open();
                                }
                            }
                            
                            // attempt is the number of failed attempts before success, the index
                            // at which a runaway read stopped, or 20 when every attempt failed.
                            // For example, failures on attempts 0 and 1 followed by success give
                            // 2. Success on the first try gives 0 and leaves LastRetryCount
                            // untouched.
                            if (attempt > 0)
                            {
                                DeviceStatusData.DeviceInfoSet.LastRetryCount = attempt;

                                if (attempt > DeviceStatusData.DeviceInfoSet.MaxRetryCount)
                                    DeviceStatusData.DeviceInfoSet.MaxRetryCount = attempt;
                            }

                            // Exhausted retries or a runaway read close the device and add one to
                            // OfflineCount. DeviceStatus is not changed here, so it stays Online
                            // until the next ACTION_CHECK_CONNECTED finds the device closed and
                            // reports OfflineConnected.
                            if (attempt == PACKET_RETRY_COUNT || failed)
                            {
                                DeviceStatusData.DeviceInfoSet.OfflineCount++;
                                hidDevice.Close();
                                SignalCompletionRoutine(cd, null, false);
                            }
                            else if (!failed)
                            {
                                // If PacketFactory returns null, the request fails even though the
                                // transfer itself succeeded.
                                BaseUsbPacket rxPkt = PacketFactory.BuildPacket(usbPacket);

                                if (rxPkt != null)
                                {
                                    // Listeners see the reply before the request's own completion
                                    // routine runs.
                                    OnNotifyPacketListener(rxPkt);

                                    SignalCompletionRoutine(cd, rxPkt, true);
                                }
                                else
                                    SignalCompletionRoutine(cd, null, false);

                            }
                            else
                            {
                                SignalCompletionRoutine(cd, null, false);
                            }

                            
                            break;
                        }
                }
            }
        }

        #endregion

        #region helper methods

        /// <summary>
        /// Reads up to PACKET_RETRY_COUNT / 2 (10) reports and copies a START_BYTE…END_BYTE frame,
        /// markers included, into outPacket; the frame may span reports. Returns Success on the
        /// first END_BYTE seen while framing, and RunawayFailure after 10 reports without one. A
        /// raw read error also ends as MalformedPacketFailure, because no good packet was found,
        /// and counts as a bogus packet.
        /// </summary>
        private ReadDeviceRawResult ReadDevice(byte[] outPacket)
        {
            ReadDeviceRawResult rc = ReadDeviceRawResult.Success;

            bufferRx = new byte[HID_REPORT_SIZE];

            bool readComplete = false;
            int cycles = 0;
            bool framing = false;
            int outSize = 0;
            bool goodPacketFound = false;

            while (!readComplete)
            {
                if (cycles < PACKET_RETRY_COUNT / 2)
                {
                    byte[] rx = bufferRx;
                    if (ReadDeviceRaw(rx))
                    {
                        // always look at rx[1] forward; byte 0 is implied report id
                        for (int i = 1; i < bufferRx.Length; i++)
                        {
                            // A START_BYTE anywhere, even mid-frame, discards what was gathered
                            // and starts over at outPacket[0].
                            if (rx[i] == UsbDataStream.START_BYTE)
                            {
                                framing = true;
                                outSize = 0;
                                outPacket[outSize++] = UsbDataStream.START_BYTE;
                            }
                            else
                            {
                                if (framing)
                                {
                                    if (outSize < UsbDataStream.USB_MAX_PACKET_LENGTH)
                                        outPacket[outSize++] = rx[i];
                                    
                                    // A frame that reaches full length on a byte other than
                                    // END_BYTE is abandoned, and bytes are ignored until the next
                                    // START_BYTE; bytes after END_BYTE in the same report are
                                    // never looked at.
                                    if (outSize == UsbDataStream.USB_MAX_PACKET_LENGTH && rx[i] != UsbDataStream.END_BYTE)
                                    {
                                        framing = false;
                                    }
                                    else if (rx[i] == UsbDataStream.END_BYTE)
                                    {
                                        readComplete = true;
                                        goodPacketFound = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        rc = ReadDeviceRawResult.ReadFailure;
                        readComplete = true;
                    }
                }

                cycles++;

                // cycles counts loop passes; reaching 10 without a complete frame ends the read as
                // a runaway.
                if (!readComplete && cycles == PACKET_RETRY_COUNT / 2)
                {
                    rc = ReadDeviceRawResult.RunawayFailure;
                    readComplete = true;
                }
            }

            // Every ending other than a runaway without a found frame, including a raw read error,
            // is reported as malformed.
            if (rc != ReadDeviceRawResult.RunawayFailure && !goodPacketFound)
            {
                rc = ReadDeviceRawResult.MalformedPacketFailure;
                DeviceStatusData.DeviceInfoSet.BogusPackets++;
            }

            return rc;
        }

        /// <summary>
        /// Fills buffer with one HID report; any status other than IO_SUCCESS counts as failure.
        /// </summary>
        private bool ReadDeviceRaw(byte[] buffer)
        {
            IOCompletionStatus result = hidDevice.Read(buffer);
            
            return result == IOCompletionStatus.IO_SUCCESS;
		}

        private void SignalCompletionRoutine(DeviceCommsData commsData, BaseUsbPacket rxPkt, bool result)
        {
            commsData.OnCompletionRoutine(rxPkt, result);
        }
        
        /// <summary>
        /// Writes and flushes each frame in order, pausing THREAD_SLEEP ms between frames but not
        /// after the last. When a write does not return IO_SUCCESS, continue skips both the count
        /// and the pause, and the remaining frames are still sent. The result is true only if every
        /// frame returned IO_SUCCESS.
        /// </summary>
        private bool WriteDevice(CommsFrame[] frames)
        {
            int framesWritten = 0;
            int frame = 0;

            for (int i = 0; i < frames.Length; i++)
            {
                frame++;

                byte[] buffer = frames[i].Frame;
                {
                    IOCompletionStatus result = hidDevice.Write(buffer);
                    hidDevice.Flush();

                    switch (result)
                    {
                        case IOCompletionStatus.IO_DEVICE_DISCONNECTED:
                        case IOCompletionStatus.IO_DEVICE_NOT_OPEN:
                        case IOCompletionStatus.IO_DEVICE_UNREACHABLE:
                        case IOCompletionStatus.IO_OPEN_FAILED:
                        default:
                            continue;

                        case IOCompletionStatus.IO_SUCCESS:
                            break;
                    }
                }
                framesWritten++;

                if (frame < frames.Length)
					System.Threading.Thread.Sleep(THREAD_SLEEP);
            }

            if (framesWritten == frames.Length)
                return true;

            return false;
        }
        #endregion

        #region helper classes
        /// <summary>
        /// One HID output report: byte 0 is the report ID (0), and bytes 1 to 64 carry data.
        /// </summary>
        private class CommsFrame
        {
            public byte[] Frame = new byte[HID_REPORT_SIZE];
        }
        #endregion

    }
}
