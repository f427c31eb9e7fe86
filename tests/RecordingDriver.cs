/*
 * Records every command the manager sends, feeds queued replies to reads and counts connection
 * resets, so tests can check the manager without hardware.
 */
using System;
using System.Collections.Generic;
using TLC59xx.Core;

namespace TLC59xx.Tests
{
    /// <summary>
    /// An ITLC59xxDriver of the tests' that records what the manager sends and answers reads in
    /// the order given.
    /// </summary>
    sealed class RecordingDriver : ITLC59xxDriver
    {
        public readonly List<TLC59xxCommandStruct> Sent = new List<TLC59xxCommandStruct>();
        public readonly Queue<ushort> Replies = new Queue<ushort>();
        public int Resets;

        /// <summary>
        /// Subscriptions to these events are discarded, so they are never raised.
        /// </summary>
        public event EventHandler<StatusChangedEventArgs> StatusChanged { add { } remove { } }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged { add { } remove { } }

        public bool ExecuteCommand(TLC59xxCommandStruct command)
        {
            Sent.Add(command);
            return true;
        }

        public bool ExecuteCommands(TLC59xxCommandStruct[] commands)
        {
            Sent.AddRange(commands);
            return true;
        }

        public bool ReadData(ref ushort returnValue, TLC59xxCommandStruct commandStruct)
        {
            // Replies come out first in, first out, whatever the command. An empty queue yields 0,
            // which the frame-count test relies on.
            returnValue = Replies.Count > 0 ? Replies.Dequeue() : (ushort)0;
            return true;
        }

        /// <summary>
        /// Counts resets so a test can assert how often the manager reset the connection.
        /// </summary>
        public void ResetConnection()
        {
            Resets++;
        }

        public string InitializeDriver(string[] args) { return args[0]; }
        public void OpenConnection() { }
        public bool IsConnectionOpened() { return true; }
        public string GetStatus() { return ""; }
        public void CloseConnection() { }
        public void ClearSerialPort() { }
    }
}
