namespace App
{
	using System;
	using System.Threading;
	using Sources = LogSink;

	/// <summary>
	/// This class provides functionality of sending string and binary messages
	/// to an external device over an opened connection.
	/// </summary>
	public class FileLogger : IDisposable
	{
		private Sources source;
		private string prefix;
		private byte[] prefixBytes;
		private object syncRoot;
		private bool disposed;
		public Sources.ByteHandler Options;

		/// <summary>
		/// Constructs instance of FileLogger.
		/// </summary>
		public FileLogger()
		{
			source = null;
			prefix = null;
			prefixBytes = null;
			syncRoot = null;
			disposed = false;
		}

		public string Prefix
		{
			get
			{
				return prefix;
			}
		}

		public Sources Writer
		{
			get
			{
				return source;
			}
		}

		/// <summary>
		/// TryOpen closes the current connection and opens a new one over the given source.
		/// </summary>
		/// <returns>
		/// Returns true on success and false otherwise.
		/// </returns>
		/// <param name="prefix">
		/// Prefix is put in front of every message sent to the external device.
		/// </param>
		/// <param name="syncRoot">
		/// Lock is used to synchronize access to the connection.
		/// </param>
		public bool TryOpen(Sources source, Sources.SourceInfo mode, string prefix, object syncRoot, byte parameter, bool flag)
		{
			bool result = false;
			// Any previous connection is closed first, so a failed open leaves the instance with
			// no connection.
			Close();
			this.syncRoot = syncRoot;
			if (Options != null) 
			{
				if (source != null && !string.IsNullOrEmpty(prefix)) 
				{
					// Connect runs under the caller's lock; a null syncRoot here would make the
					// lock throw.
					lock (this.syncRoot) 
					{
						result = source.Connect(prefix, Options, mode, parameter, flag);
					}
					if (result) 
					{
						this.source = source;
						this.prefix = prefix;
						// Prefix bytes are ASCII, so each character maps to one byte; non-ASCII
						// characters cannot be sent as they are.
						prefixBytes = System.Text.Encoding.ASCII.GetBytes(prefix);
					}
				}
			}
			return result;
		}

		public void Close()
		{
			if (syncRoot != null) 
			{
				lock (syncRoot) 
				{
					if (source != null && !string.IsNullOrEmpty(prefix)) 
					{
						source.Disconnect(prefix);
					}
				}
			}
			else
			{
				if (source != null) 
				{
					if (!string.IsNullOrEmpty(prefix)) 
					{
						source.Disconnect(prefix);
					}
				}
			}
			// State is cleared even when no disconnect was attempted, so Close can be called
			// repeatedly.
			source = null;
			prefix = null;
			syncRoot = null;
		}

		/// <summary>
		/// TryWrite method sends string messages to an external device.
		/// </summary>
		/// <returns>
		/// Returns true on success and false otherwise.
		/// </returns>
		/// <param name="message">
		/// Message is the string we want to send to the external device.
		/// </param>
		public bool TryWrite(string message)
		{
			bool result = false;
			try
			{
				if (syncRoot != null) 
				{
					lock (syncRoot) 
					{
						if (source != null) 
						{
							if (source.IsOpen) 
							{
								if (!string.IsNullOrEmpty(message))
								{
									source.Write(prefix + message);
									result = true;
								}
							}
						}
					}
				}
				else
				{
					if (source != null) 
					{
						if (source.IsOpen) 
						{
							if (!string.IsNullOrEmpty(message))
							{
								source.Write(prefix + message);
								result = true;
							}
						}
					}
				}
			}
			catch(Exception) 
			{
			} 
			return result;
		}

		/// <summary>
		/// TryWriteBytes method sends binary messages to an external device.
		/// </summary>
		/// <returns>
		/// Returns true on success and false otherwise.
		/// </returns>
		/// <param name="buffer">
		/// Buffer is the byte array we want to send to the external device.
		/// </param>
		/// <param name="offset">
		/// Offset is the position in Buffer array from what we start packing data for transfer.
		/// </param>
		/// <param name="count">
		/// Count is the count of bytes we want to pack into array for transfer.
		/// </param>
		public bool TryWriteBytes(byte[] buffer, int offset, int count)
		{
			bool result = false;
			try
			{
				byte[] packetData;
				// The array is copied only when a slice is requested; a whole buffer from offset
				// zero is used as is.
				if (offset > 0 || count != buffer.Length) 
				{
					packetData = new byte[count];
					Buffer.BlockCopy(buffer, offset, packetData, 0, count);
				}
				else 
				{
					packetData = buffer;
				}
				// The prefix bytes are attached before the lock is taken, so the copy work happens
				// outside the critical section.
				packetData = Sources.Prepend(prefixBytes, packetData);
				if (syncRoot != null) 
				{
					lock (syncRoot) 
					{
						if (source != null && source.IsOpen && count > 0) 
						{
							source.Write(packetData, 0, packetData.Length);
							// The base stream is flushed so the whole packet leaves before the
							// lock is released.
							source.BaseStream.Flush();
							result = true;
						}
					}
				}
				else
				{
					if (source != null) 
					{
						if (source.IsOpen && count > 0) 
						{
							source.Write(packetData, 0, packetData.Length);
							source.BaseStream.Flush();
							result = true;
						}
					}
				}
			}
			catch(Exception) 
			{
			} 
			return result;
		}

		protected virtual void Dispose2(bool disposing)
		{
			if (!disposed) 
			{
				if (disposing) 
				{
					Close();
				}
				// Later calls do nothing, so disposing twice closes only once.
				disposed = true;
			}
		}

		public void Dispose()
		{
			Dispose2(true);
		}
	}
}
