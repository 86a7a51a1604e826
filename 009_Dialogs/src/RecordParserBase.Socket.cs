using System.Collections.Generic;
using System.Windows.Forms;

namespace Dialogs
{
    public abstract partial class RecordParserBase
    {
        /// <summary>
        /// Handlers are attached only when the session is first created, so repeated calls
        /// reconfigure and re-authenticate the same session without subscribing OnData,
        /// GetHandshake or OnDisconnected twice.
        /// </summary>
        protected bool TryOpen(string token)
        {
            if (Binding == null)
            {
                Binding = new SocketSession();
                Binding.DataReceived += OnData;
                Binding.TextRequested += GetHandshake;
                Binding.Closing += OnDisconnected;
            }

            // Endpoint and credentials are reapplied on every call, so changes to the client
            // settings take effect on the next open.
            Binding.Configure(Schedule.Client.accumulator.Group, Schedule.Client.accumulator.Label, Schedule.Client.accumulator.Locale, Schedule.Client.accumulator.Value);

            return Binding.Authenticate(Schedule.Client.title, token, ValueTable.GetInt32(19696) != 0, ValueTable.GetInt32(19700));
        }

        /// <summary>
        /// Stops the session before disposing it and then clears the field, so the next TryOpen
        /// builds a fresh session and subscribes its handlers again.
        /// </summary>
        protected void Disconnect()
        {
            if (Binding != null)
            {
                Binding.Stop();
                Binding.Dispose();
                Binding = null;
            }
        }

        protected void Stop()
        {
            if (Binding != null)
            {
                Binding.Stop();
            }
        }

        protected bool IsConnected()
        {
            if (Binding != null)
            {
                return Binding.IsWorkerStopped;
            }

            return ValueTable.GetInt32(19704) != 0;
        }

        protected virtual void OnData(byte[] data)
        {
        }
        
        protected virtual string GetHandshake()
        {
            return "";
        }
        
        protected virtual void OnDisconnected()
        {
        }
        
        protected void ConfigureChannel(DataRecord record, List<NameBundle> entries)
        {
            if (record != null)
            {
                // A session created here gets the same handlers as in TryOpen, which attaches them
                // only to a session it creates itself.
                if (Binding == null)
                {
                    Binding = new SocketSession();
                    Binding.DataReceived += OnData;
                    Binding.TextRequested += GetHandshake;
                    Binding.Closing += OnDisconnected;
                }

                Binding.Configure(record.accumulator.Group, record.accumulator.Label, record.accumulator.Locale, record.accumulator.Value);

                Binding.RequestEntries(entries);
            }
        }

        protected void RaiseStatus(string message)
        {
            if (logHandler != null)
            {
                logHandler.Invoke(message);
            }
        }
    }
}
