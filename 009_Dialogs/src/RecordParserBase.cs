/*
 * Abstract base for a record parser that holds a large set of per-record state fields and exposes
 * lifecycle events such as Loaded, Saving, Validating, Opening, Closing and Committing. Subclasses
 * supply ApplyChanges. Every event keeps its subscribers in a private delegate field and changes
 * that field through AddHandler or RemoveHandler, which use a compare-and-swap loop instead of a
 * lock.
 */
using System;
using System.Threading;

namespace Dialogs
{
	public abstract partial class RecordParserBase
	{
		internal SocketSession Binding;

		protected Logger Log;

		protected bool IsLoaded;

		protected bool IsDirty;

		protected bool IsValid2;

		private bool isClosed;

		protected bool IsReadOnly;

		protected bool IsEnabled2;

		protected LogOptions Options;

		protected ChannelContext History;

		protected bool IsHidden;

		protected bool IsArchived;

		protected bool IsDeleted;

		protected DateTime CreatedAt;

		private DateTime updatedAt;

		private short sortOrder;

		protected bool IsSelected;

		protected bool IsExpanded;

		protected bool IsPinned;

		protected ErrorKind Metadata;

		protected ConnectionType Audit;

		protected string Title;

		protected string Description;

		protected string Author;

		protected string Category;

		protected string Tag;

		protected string Label;

		protected string Slug;

		protected string Summary;

		protected string Notes;

		protected string Code;

		protected string Reference;

		protected string Location;

		protected bool? IsPublished;

		protected double? Rating;

		protected bool? IsFeatured;

		protected bool? IsVerified;

		protected bool? IsLocked;

		protected bool? IsRequired;

		protected bool? IsCompleted;

		protected DateTime? ExpiresAt;

		protected string Url;

		protected string Email;

		protected string Phone;

		protected string Version2;

		protected string Signature;

		protected bool IsTemporary;

		protected DateTime StartedAt;

		protected DateTime EndedAt;

		protected CharacterRecord Schedule;

		/// <summary>
		/// Read from StringTable once, when the type is initialized, and shared by all instances.
		/// </summary>
		public static string DefaultName = StringTable.GetString(8240);

		/// <summary>
		/// The table value is cast to uint before widening to ulong, so it is zero-extended: a
		/// stored -1 becomes 4294967295, not ulong.MaxValue. Instance field initializers like this
		/// and lookupKey run before the constructor body, and so before InitializeStrings.
		/// </summary>
		private ulong seedValue = (uint)ValueTable.GetInt32(19708);

		private string lookupKey = StringTable.GetString(15929);

		private Channel stateChanged;

		private ReceiverHandler loaded;

		private ResetHandler saving;

		private ResetHandler saved;

		private ResetHandler deleting;

		private ResetHandler deleted;

		private QualityChangedHandler validating;

		private ValidityHandler validated;

		private ProgressHandler refreshing;

		private DialogHandler refreshed;

		private CompletedHandler opening;

		private MessageHandler opened;

		private Rtcm1021Handler closing;

		private Rtcm1023Handler closed;

		private Rtcm1025Handler committing;

		private BatteryHandler committed;

		private StatusMessageHandler messageLogged;

		private LogMessageHandler pendingState;

		private EventHandler completedHandler;

		private NmeaHandler logHandler;

		private EventHandler changed;

		public static string[] Keywords;

		/// <summary>
		/// Every event in this class routes add and remove through the helpers below; RolledBack
		/// stores its handlers in messageLogged. StateChanged is protected, so only this class and
		/// subclasses can subscribe to it.
		/// </summary>
		protected event Channel StateChanged
		{
			add { AddHandler(ref stateChanged, value); }
			remove { RemoveHandler(ref stateChanged, value); }
		}

		public event ReceiverHandler Loaded
		{
			add { AddHandler(ref loaded, value); }
			remove { RemoveHandler(ref loaded, value); }
		}

		public event ResetHandler Saving
		{
			add { AddHandler(ref saving, value); }
			remove { RemoveHandler(ref saving, value); }
		}

		public event ResetHandler Saved
		{
			add { AddHandler(ref saved, value); }
			remove { RemoveHandler(ref saved, value); }
		}

		public event ResetHandler Deleting
		{
			add { AddHandler(ref deleting, value); }
			remove { RemoveHandler(ref deleting, value); }
		}

		public event ResetHandler Deleted
		{
			add { AddHandler(ref deleted, value); }
			remove { RemoveHandler(ref deleted, value); }
		}

		public event QualityChangedHandler Validating
		{
			add { AddHandler(ref validating, value); }
			remove { RemoveHandler(ref validating, value); }
		}

		public event ValidityHandler Validated
		{
			add { AddHandler(ref validated, value); }
			remove { RemoveHandler(ref validated, value); }
		}

		public event ProgressHandler Refreshing
		{
			add { AddHandler(ref refreshing, value); }
			remove { RemoveHandler(ref refreshing, value); }
		}

		public event DialogHandler Refreshed
		{
			add { AddHandler(ref refreshed, value); }
			remove { RemoveHandler(ref refreshed, value); }
		}

		public event CompletedHandler Opening
		{
			add { AddHandler(ref opening, value); }
			remove { RemoveHandler(ref opening, value); }
		}

		public event MessageHandler Opened
		{
			add { AddHandler(ref opened, value); }
			remove { RemoveHandler(ref opened, value); }
		}

		public event Rtcm1021Handler Closing
		{
			add { AddHandler(ref closing, value); }
			remove { RemoveHandler(ref closing, value); }
		}

		public event Rtcm1023Handler Closed
		{
			add { AddHandler(ref closed, value); }
			remove { RemoveHandler(ref closed, value); }
		}

		public event Rtcm1025Handler Committing
		{
			add { AddHandler(ref committing, value); }
			remove { RemoveHandler(ref committing, value); }
		}

		public event BatteryHandler Committed
		{
			add { AddHandler(ref committed, value); }
			remove { RemoveHandler(ref committed, value); }
		}

		public event StatusMessageHandler RolledBack
		{
			add { AddHandler(ref messageLogged, value); }
			remove { RemoveHandler(ref messageLogged, value); }
		}

		/// <summary>
		/// ResetState is called after History is assigned, so it sees the new ChannelContext.
		/// Bootstrapper2.Initialize runs last. Log starts null.
		/// </summary>
		public RecordParserBase()
		{
			InitializeStrings();
			Log = null;
			History = new ChannelContext();
			ResetState();
			Bootstrapper2.Initialize();
		}

		/// <summary>
		/// Concrete parsers must implement this to act on an ItemInfo.
		/// </summary>
		protected abstract void ApplyChanges(ItemInfo info);

		/// <summary>
		/// Reads the field, builds a combined delegate, and stores it only if the field still holds
		/// what was read. CompareExchange returns the field's actual contents, so if another thread
		/// changed it in between, the loop retries from that newer delegate. Combining with a null
		/// previous yields value itself, so the first subscriber needs no special case. The casts
		/// go through object because T is constrained only to class.
		/// </summary>
		private static void AddHandler<T>(ref T handlerField, T value) where T : class
		{
			T current = handlerField;
			T previous;
			do
			{
				previous = current;
				T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
				current = Interlocked.CompareExchange(ref handlerField, combined, previous);
			}
			while ((object)current != previous);
		}

		/// <summary>
		/// Same retry loop using Delegate.Remove. Removing the only handler leaves null, and
		/// removing one that is not subscribed returns the list unchanged, so the swap succeeds on
		/// the first pass.
		/// </summary>
		private static void RemoveHandler<T>(ref T handlerField, T value) where T : class
		{
			T current = handlerField;
			T previous;
			do
			{
				previous = current;
				T reduced = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
				current = Interlocked.CompareExchange(ref handlerField, reduced, previous);
			}
			while ((object)current != previous);
		}
	}
}
