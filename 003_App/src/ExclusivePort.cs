using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using Microsoft.Win32.SafeHandles;

namespace App{

	public class ExclusivePort: IDisposable{
		private const int DcbFlagAbortOnError = 14;

		private const int CommStateRetries = 10;

		private SafeFileHandle portHandle;

		[DllImport("kernel32.dll", EntryPoint = "FormatMessage", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern int FormatMessage(
			int flags,
			HandleRef source,
			int messageId,
			int languageId,
			StringBuilder buffer,
			int size,
			IntPtr arguments);

		[DllImport("kernel32.dll", EntryPoint = "GetCommState", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool GetCommState(
			SafeFileHandle fileHandle,
			ref DeviceControlBlock dcb);

		[DllImport("kernel32.dll", EntryPoint = "SetCommState", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool SetCommState(
			SafeFileHandle fileHandle,
			ref DeviceControlBlock dcb);

		[DllImport("kernel32.dll", EntryPoint = "ClearCommError", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool ClearCommError(
			SafeFileHandle fileHandle,
			ref int errors,
			ref CommStatus status);

		[DllImport("kernel32.dll", EntryPoint = "CreateFile", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern SafeFileHandle CreateFile(
			String fileName,
			int desiredAccess,
			int shareMode,
			IntPtr securityAttributes,
			int creationDisposition,
			int flagsAndAttributes,
			IntPtr templateFile);

		[DllImport("kernel32.dll", EntryPoint = "GetFileType", SetLastError = true)]
		private static extern int GetFileType(
			SafeFileHandle fileHandle);

		private ExclusivePort(String portName)
		{
			if (portName == null ||
				!portName.StartsWith(StringTable.ReadString(203), (StringComparison)DataBlobReader.ReadInt32(1037))) {
				throw new ArgumentException(StringTable.ReadString(660), StringTable.ReadString(699));
			}

			// Try to open the file.
			SafeFileHandle handle = CreateFile(
				StringTable.ReadString(716) + portName,
				DataBlobReader.ReadInt32(1041),
				DataBlobReader.ReadInt32(1045),
				IntPtr.Zero,
				DataBlobReader.ReadInt32(1049),
				DataBlobReader.ReadInt32(1053),
				IntPtr.Zero);

			if (handle.IsInvalid == true) {
				ThrowWin32Error();
			}

			// The handle is closed on any failure after opening, so a failed check never leaves
			// the port held; clearing the field keeps a later Dispose from closing it again.
			try {
				int fileType = GetFileType(handle);
				// GetFileType returns 0 both for an unknown type and on failure, so either result
				// passes this check.
				if (fileType != DataBlobReader.ReadInt32(1057) && fileType != 0) {
					throw new ArgumentException(StringTable.ReadString(660), StringTable.ReadString(699));
				}
				// This is assigned before ClearAbortOnError because the retry helpers read the
				// port through this field, not a parameter.
				portHandle = handle;
				ClearAbortOnError();
			} catch {
				handle.Close();
				portHandle = null;
				throw;
			}
		}

		public static void CheckPort(String portName) {
			// This succeeds only if construction does not throw, and the port is released again
			// before returning.
			using (new ExclusivePort(portName)) {}
		}

		/// <summary>
		/// Calling this again is harmless because the field is cleared after closing.
		/// </summary>
		public void Dispose() {
			if (portHandle != null) {
				portHandle.Close();
				portHandle = null;
			}
		}

		private void ClearAbortOnError() {
			DeviceControlBlock dcb;
			dcb = new DeviceControlBlock();
			// The current state is read first so that SetCommState writes back the port's own
			// settings with only Flags changed.
			GetCommStateWithRetry(ref dcb);

			dcb.Flags &= (uint)DataBlobReader.ReadInt32(977);
			SetCommStateWithRetry(ref dcb);
		}

		/* Helper function to translate a native error code into its message text */
		private static String GetErrorMessage(int errorCode) {
			StringBuilder message = new StringBuilder(DataBlobReader.ReadInt32(981));

			// FormatMessage returns 0 on failure; a fixed message from the table is used then.
			if (FormatMessage(
				DataBlobReader.ReadInt32(985),
				new HandleRef(null, IntPtr.Zero),
				errorCode,
				DataBlobReader.ReadInt32(989),
				message,
				message.Capacity,
				IntPtr.Zero) != 0) {
				return message.ToString();
			}
			return StringTable.ReadString(633);
		}

		private static int MakeHResult(int errorCode) {
			return DataBlobReader.ReadInt32(993) | errorCode;
		}

		private static void ThrowWin32Error() {
			// Read the error before any other native call can overwrite it; this relies on
			// SetLastError = true on the imports.
			int lastWin32Error = Marshal.GetLastWin32Error();
			throw new System.IO.IOException(
				GetErrorMessage(lastWin32Error),
				MakeHResult(lastWin32Error));
		}

		private void GetCommStateWithRetry(ref DeviceControlBlock dcb) {
			// Error flags reported by ClearCommError
			int errors = DataBlobReader.ReadInt32(997);

			CommStatus status;
			status = new CommStatus();

			// Call Native methods to read comm parameters
			for (int attempt = DataBlobReader.ReadInt32(1001);
				attempt < DataBlobReader.ReadInt32(1013);
				attempt += DataBlobReader.ReadInt32(1009)) {
				// Pending error state is cleared before every attempt; if ClearCommError itself
				// fails, this throws at once with no retry.
				if (!ClearCommError(portHandle, ref errors, ref status)) {
					ThrowWin32Error();
				}

				if (GetCommState(portHandle, ref dcb)) {
					break;
				}

				// A failed state call throws only when the counter equals this value; failures on
				// other attempts fall through to another try.
				if (attempt == DataBlobReader.ReadInt32(1005)) {
					ThrowWin32Error();
				}
			}
		}

		private void SetCommStateWithRetry(ref DeviceControlBlock dcb) {
			// Error flags reported by ClearCommError
			int errors = DataBlobReader.ReadInt32(1017);

			CommStatus status;
			status = new CommStatus();

			// Call Native methods to set comm parameters
			for (int attempt = DataBlobReader.ReadInt32(1021);
				attempt < DataBlobReader.ReadInt32(1033);
				attempt += DataBlobReader.ReadInt32(1029)) {
				if (!ClearCommError(portHandle, ref errors, ref status)) {
					ThrowWin32Error();
				}

				if (SetCommState(portHandle, ref dcb)) {
					break;
				}

				if (attempt == DataBlobReader.ReadInt32(1025)) {
					ThrowWin32Error();
				}
			}
		}

		/// <summary>
		/// The layout must match the native structure passed by reference, so field order and sizes
		/// must not change.
		/// </summary>
		private struct DeviceControlBlock {

			// Length of the structure in bytes
			public readonly uint DcbLength;

			// Baud rate at which the communication device operates
			public readonly uint BaudRate;

			// Packed bit flags of the port settings
			public uint Flags;

			// Reserved
			public readonly ushort Reserved;

			// Minimum number of bytes in the input buffer before the XON character is sent
			public readonly ushort XonLimit;

			// Maximum number of bytes in the input buffer before the XOFF character is sent
			public readonly ushort XoffLimit;

			// Number of bits in the bytes transmitted and received
			public readonly byte ByteSize;

			// Parity of the bytes transmitted and received
			public readonly byte Parity;

			// Number of stop bits
			public readonly byte StopBits;

			// XON character used for flow control
			public readonly byte XonChar;

			// XOFF character used for flow control
			public readonly byte XoffChar;

			// Character that replaces bytes received with a parity error
			public readonly byte ErrorChar;

			// Character that signals the end of data
			public readonly byte EofChar;

			// Character that signals an event
			public readonly byte EvtChar;

			// Reserved
			public readonly ushort Reserved1;

		}

		private struct CommStatus {
			public readonly uint Flags;    // Status flags
			public readonly uint InQueue;  // Number of bytes in the input buffer
			                               // that are unread
			public readonly uint OutQueue; // Number of bytes in the output buffer
			                               // that are waiting to be transmitted
		}

	}
}
