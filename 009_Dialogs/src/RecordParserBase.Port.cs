/*
 * Manages the connection object held in Log and the parser's per-session state. OpenPort either
 * reuses Log (closing it and detaching its three handlers) or creates it. It then opens Log
 * through one of three Open overloads chosen by ItemInfo.Connection, records the connection type
 * in Audit, and reattaches ProcessData, ContainsTerminator and AdvanceState only when Log reports
 * it is open. ClosePort and ReleasePort detach the same handlers and close Log; ReleasePort also
 * disposes and nulls it, and the finalizer calls it. ResetState returns the session fields to
 * their starting values, and the Notify methods play an optional sound file and raise matching
 * callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace Dialogs
{
    public abstract partial class RecordParserBase
    {
        /// <summary>
        /// LogMessage is stored in pendingState. Each accessor uses a compare-and-swap loop instead
        /// of a lock: it builds the new delegate from a snapshot, and CompareExchange stores it
        /// only if pendingState still holds that snapshot. If another thread changed it meanwhile,
        /// the loop retries with the value it got back, so no concurrent subscription is lost.
        /// </summary>
        public event LogMessageHandler LogMessage
        {
            add
            {
                LogMessageHandler current = pendingState;
                LogMessageHandler previous;
                do
                {
                    previous = current;
                    LogMessageHandler combined = (LogMessageHandler)Delegate.Combine(previous, value);
                    // CompareExchange returns the value the field held before the call; when that
                    // equals previous the write took effect and the loop ends.
                    current = Interlocked.CompareExchange<LogMessageHandler>(ref pendingState, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                LogMessageHandler current = pendingState;
                LogMessageHandler previous;
                do
                {
                    previous = current;
                    // Delegate.Remove returns the list unchanged when the handler was never added,
                    // so removing twice is harmless.
                    LogMessageHandler combined = (LogMessageHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<LogMessageHandler>(ref pendingState, combined, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Same lock-free pattern, backed by completedHandler.
        /// </summary>
        public event EventHandler Completed
        {
            add
            {
                EventHandler current = completedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref completedHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = completedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref completedHandler, combined, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Same lock-free pattern, backed by logHandler.
        /// </summary>
        public event NmeaHandler NmeaReceived
        {
            add
            {
                NmeaHandler current = logHandler;
                NmeaHandler previous;
                do
                {
                    previous = current;
                    NmeaHandler combined = (NmeaHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<NmeaHandler>(ref logHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                NmeaHandler current = logHandler;
                NmeaHandler previous;
                do
                {
                    previous = current;
                    NmeaHandler combined = (NmeaHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<NmeaHandler>(ref logHandler, combined, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Same lock-free pattern, backed by changed. ResetState sets changed and pendingState to
        /// null, which drops every subscriber of Changed and LogMessage.
        /// </summary>
        public event EventHandler Changed
        {
            add
            {
                EventHandler current = changed;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref changed, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = changed;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange<EventHandler>(ref changed, combined, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Runs on the finalizer thread when the object is collected, passing a flag read from
        /// ValueTable as the disposing argument.
        /// </summary>
        ~RecordParserBase()
        {
            ReleasePort(ValueTable.GetInt(17164) != 0);
        }

        /// <summary>
        /// Detaches the three handlers before closing so no callback from Log reaches this object
        /// during or after shutdown, then disposes Log and sets it to null. A second call finds Log
        /// null and does nothing, so a later finalizer run after an explicit release changes
        /// nothing.
        /// </summary>
        public virtual void ReleasePort(bool disposing)
        {
            if (Log != null)
            {
                Log.StateChanged -= ProcessData;
                Log.ErrorReceived -= ContainsTerminator;
                Log.PinChanged -= AdvanceState;
                Log.Close();
                Log.Dispose(disposing);
                Log = null;
                // IsLoaded changes only when there was a Log to release.
                IsLoaded = ValueTable.GetInt(17168) != 0;
            }
        }

        /// <summary>
        /// Returns the result of the chosen Log.Open call. If info.Connection matches none of the
        /// three ValueTable codes, no Open runs, opened keeps its initial flag and Audit keeps its
        /// previous value.
        /// </summary>
        protected bool OpenPort(ItemInfo info)
        {
            bool opened = ValueTable.GetInt(17172) != 0;
            if (Log != null)
            {
                // Closing first lets Open be called again on the same Log. The handlers are
                // removed here because they are added again below; without this a reused Log would
                // call each handler twice per event.
                if (Log.IsOpen)
                {
                    Log.Close();
                }
                Log.StateChanged -= ProcessData;
                Log.ErrorReceived -= ContainsTerminator;
                Log.PinChanged -= AdvanceState;
            }
            else
            {
                // Log is created only when absent and is then reused by later OpenPort calls until
                // ReleasePort sets it to null.
                Log = new Logger(ValueTable.GetInt(17176) != 0);
                Log.Timeout = ValueTable.GetInt(17180);
            }
            int connectionType = (int)info.Connection;
            if (connectionType == ValueTable.GetInt(17184))
            {
                // Serial-style overload: Width and Depth are cast to the System.IO.Ports Parity
                // and StopBits enums, Height to int.
                opened = Log.Open(info.Code, info.Count, (Parity)info.Width, (int)info.Height, (StopBits)(int)info.Depth);
                Audit = (ConnectionType)ValueTable.GetInt(17200);
            }
            else if (connectionType == ValueTable.GetInt(17188))
            {
                opened = Log.Open(info.DisplayName, info.Description, info.Icon, (byte)info.Cost, info.IsStackable);
                Audit = (ConnectionType)ValueTable.GetInt(17204);
            }
            else if (connectionType == ValueTable.GetInt(17192))
            {
                // This overload passes ASCII as the encoding.
                opened = Log.Open(info.Description, info.Count, System.Text.Encoding.ASCII);
                Audit = (ConnectionType)ValueTable.GetInt(17196);
            }
            // Handlers are attached only when the open succeeded, so a failed open leaves Log
            // without subscriptions from this object.
            if (Log != null && Log.IsOpen)
            {
                Log.StateChanged += ProcessData;
                Log.ErrorReceived += ContainsTerminator;
                Log.PinChanged += AdvanceState;
            }
            return opened;
        }

        /// <summary>
        /// isClosed is assigned before ApplyChanges runs, so ApplyChanges sees the new value.
        /// </summary>
        public void ApplySettings(ItemInfo info, bool closed)
        {
            isClosed = closed;
            ApplyChanges(info);
        }

        public void InitializeState()
        {
            isClosed = ValueTable.GetInt(17208) != 0;
        }

        /// <summary>
        /// Keeps the Log object so OpenPort can reuse it, then clears the session through
        /// ResetState and sets IsLoaded from a ValueTable flag.
        /// </summary>
        public virtual void ClosePort(bool force)
        {
            if (Log != null)
            {
                Log.Close();
                Log.StateChanged -= ProcessData;
                Log.ErrorReceived -= ContainsTerminator;
                Log.PinChanged -= AdvanceState;
            }
            ResetState();
            IsLoaded = ValueTable.GetInt(17212) != 0;
        }

        public virtual void OnPortReady()
        {
        }

        /// <summary>
        /// The sound plays on every call; the loaded callback fires only while IsDirty is set,
        /// after which IsDirty takes a ValueTable flag.
        /// </summary>
        public void NotifyDataReceived(string data)
        {
            PlaySound(StringTable.Get(9468));
            if (IsDirty && loaded != null)
            {
                loaded(data);
            }
            IsDirty = ValueTable.GetInt(17216) != 0;
        }

        /// <summary>
        /// Looks for fileName inside the lookupKey subfolder of the executable's directory; a
        /// missing file plays nothing and raises no error. SoundPlayer.Play plays on another thread
        /// and returns at once.
        /// </summary>
        private void PlaySound(string fileName)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), lookupKey);
            path = System.IO.Path.Combine(path, fileName);
            if (System.IO.File.Exists(path))
            {
                System.Media.SoundPlayer soundPlayer = new System.Media.SoundPlayer(path);
                soundPlayer.Play();
            }
        }

        /// <summary>
        /// Same sequence as NotifyDataReceived with the saving callback, followed by ResetState,
        /// which also drops the Changed and LogMessage subscribers.
        /// </summary>
        public void NotifyOpened()
        {
            PlaySound(StringTable.Get(9491));
            if (IsDirty && saving != null)
            {
                saving();
            }
            IsDirty = ValueTable.GetInt(17220) != 0;
            ResetState();
        }

        /// <summary>
        /// Raises saved whenever it is set, without the IsDirty check used by NotifyDataReceived
        /// and NotifyOpened.
        /// </summary>
        internal void NotifyStatusChanged()
        {
            PlaySound(StringTable.Get(9520));
            if (saved != null)
            {
                saved();
            }
        }

        /// <summary>
        /// success selects one sound and the deleting callback; failure selects another sound and
        /// deleted. Each callback is skipped when null.
        /// </summary>
        internal void NotifyCompleted(bool success)
        {
            if (success)
            {
                PlaySound(StringTable.Get(9551));
                if (deleting != null)
                {
                    deleting();
                    return;
                }
            }
            else
            {
                PlaySound(StringTable.Get(9586));
                if (deleted != null)
                {
                    deleted();
                }
            }
        }

        internal void NotifyClosed()
        {
            if (opening != null)
            {
                opening();
            }
        }

        /// <summary>
        /// StartedAt is stamped with the local clock and EndedAt reset to DateTime.MinValue.
        /// Nullable flags and text fields are cleared, and Author becomes empty so DisplayName
        /// shows only its prefix. A fresh CharacterRecord replaces Schedule, which ReadOptions
        /// returns.
        /// </summary>
        protected void ResetState()
        {
            IsDirty = ValueTable.GetInt(17224) != 0;
            IsValid2 = ValueTable.GetInt(17228) != 0;
            isClosed = ValueTable.GetInt(17232) != 0;
            IsReadOnly = ValueTable.GetInt(17236) != 0;
            IsEnabled2 = ValueTable.GetInt(17240) != 0;
            IsHidden = ValueTable.GetInt(17244) != 0;
            stateChanged = null;
            IsArchived = ValueTable.GetInt(17248) != 0;
            IsDeleted = ValueTable.GetInt(17252) != 0;
            sortOrder = (short)ValueTable.GetInt(17256);
            IsSelected = ValueTable.GetInt(17260) != 0;
            IsTemporary = ValueTable.GetInt(17264) != 0;
            StartedAt = DateTime.Now;
            EndedAt = default(DateTime);
            IsExpanded = ValueTable.GetInt(17268) != 0;
            IsPinned = ValueTable.GetInt(17272) != 0;
            Author = "";
            Audit = (ConnectionType)ValueTable.GetInt(17276);
            IsFeatured = default(bool?);
            IsVerified = default(bool?);
            IsLocked = default(bool?);
            IsRequired = default(bool?);
            IsCompleted = default(bool?);
            ExpiresAt = default(DateTime?);
            Category = null;
            Description = null;
            Tag = null;
            Label = null;
            Slug = null;
            Summary = null;
            Notes = null;
            Code = null;
            Reference = null;
            Location = null;
            IsPublished = default(bool?);
            Url = null;
            Email = null;
            Phone = null;
            Rating = default(double?);
            committed = null;
            messageLogged = null;
            pendingState = null;
            changed = null;
            Schedule = new CharacterRecord(ValueTable.GetInt(17280) != 0);
            Binding = null;
            // History is used without a null check, so it must be set before any reset.
            History.ResetState();
        }

        /// <summary>
        /// These base virtual members return fixed ValueTable flags or do nothing; subclasses
        /// override them for real behaviour.
        /// </summary>
        public virtual bool CanReadPort(bool wait)
        {
            return ValueTable.GetInt(17284) != 0;
        }

        public virtual void OnBeforeOpen()
        {
        }

        public virtual void OnAfterClose()
        {
        }

        public virtual bool HasPendingData()
        {
            return ValueTable.GetInt(17288) != 0;
        }

        public virtual void FlushOutput(bool force = false)
        {
        }

        public virtual bool IsSupported()
        {
            return ValueTable.GetInt(17292) != 0;
        }

        /// <summary>
        /// The base version fills every out parameter, text with an empty string and the rest from
        /// ValueTable, and returns a fixed flag, so callers get defined values even without an
        /// override.
        /// </summary>
        public virtual bool TryReadHeader(out short unitId, out short address, out bool isEnabled, out short index, out short length, out string text, out int timeout)
        {
            unitId = (short)ValueTable.GetInt(17296);
            address = (short)ValueTable.GetInt(17300);
            isEnabled = ValueTable.GetInt(17304) != 0;
            index = (short)ValueTable.GetInt(17308);
            length = (short)ValueTable.GetInt(17312);
            text = "";
            timeout = ValueTable.GetInt(17316);
            return ValueTable.GetInt(17320) != 0;
        }

        public virtual bool TryWriteFrame(CharacterRecord readOptions, out bool retry)
        {
            retry = ValueTable.GetInt(17324) != 0;
            return ValueTable.GetInt(17328) != 0;
        }

        public virtual void WriteFrame(RecordHeader header)
        {
        }

        /// <summary>
        /// ForwardTimeout and ForwardReset act only when Log exists; before the first OpenPort or
        /// after ReleasePort they do nothing.
        /// </summary>
        protected void ForwardTimeout(int timeout)
        {
            if (Log != null)
            {
                Log.SetTimeout(timeout);
            }
        }

        protected void ForwardReset()
        {
            if (Log != null)
            {
                Log.Reset();
            }
        }

        /// <summary>
        /// Reports Log's real state only while IsDirty is set and Log exists; otherwise returns a
        /// fixed ValueTable flag.
        /// </summary>
        public virtual bool IsOpen
        {
            get
            {
                if (IsDirty && Log != null)
                {
                    return Log.IsOpen;
                }
                return ValueTable.GetInt(17332) != 0;
            }
        }

        /// <summary>
        /// Audit is set by the matching OpenPort branch and by ResetState.
        /// </summary>
        public virtual ConnectionType LastEventType
        {
            get
            {
                return Audit;
            }
        }

        public virtual string DisplayName => StringTable.Get(9623) + Author;

        public ChannelContext Channel => History;

        public CharacterRecord ReadOptions
        {
            get
            {
                return Schedule;
            }
            set
            {
                Schedule = value;
            }
        }

        public ErrorKind Transport => Metadata;

        /// <summary>
        /// A null or empty Description triggers Reset first; the getter then returns Description as
        /// it stands after that call.
        /// </summary>
        public virtual string PortName
        {
            get
            {
                if (Description == null || Description.Length == 0)
                {
                    Reset();
                }
                return Description;
            }
        }

        /// <summary>
        /// IsEnabled reads and writes IsHidden directly, with no inversion.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return IsHidden;
            }
            set
            {
                IsHidden = value;
            }
        }

        public virtual bool CanHandle(CharacterRecord readOptions, DialogHandler handler)
        {
            return ValueTable.GetInt(17336) != 0;
        }

        public virtual bool TryRecordError(string source, double value, Point3 position, string message, out bool handled)
        {
            handled = ValueTable.GetInt(17340) != 0;
            return ValueTable.GetInt(17344) != 0;
        }

        public virtual bool TryReadSegments(DataRecord record, bool append, List<NameBundle> names, bool overwrite, ProgressHandler progress)
        {
            return ValueTable.GetInt(17348) != 0;
        }

        public virtual void OnDataFlushed()
        {
        }

        /// <summary>
        /// Version2 and Signature are each built from a substring of code at ValueTable offsets. A
        /// null or too-short code makes Substring throw, and the catch turns that, or any exception
        /// from ExecuteCommand, into a fixed flag. Version2 may already be assigned when the
        /// Signature substring fails.
        /// </summary>
        public bool TryConfigure(string code)
        {
            try
            {
                Version2 = StringTable.Get(9638) + code.Substring(ValueTable.GetInt(17352), ValueTable.GetInt(17356));
                Signature = StringTable.Get(9653) + code.Substring(ValueTable.GetInt(17360), ValueTable.GetInt(17364));
                string response;
                // The response text from ExecuteCommand is discarded; only its boolean result is
                // returned.
                return ExecuteCommand(code, ValueTable.GetInt(17368) != 0, ValueTable.GetInt(17372) != 0, out response);
            }
            catch
            {
                return ValueTable.GetInt(17376) != 0;
            }
        }
    }
}
