// Stands in for the exception types of the maker's Common library (MeDiagException, channel/device/timeout exceptions).
using System;
using System.Windows.Forms;

namespace Common
{
    /// <summary>An error for the user: the window shows its Message in a message box unless ShowMessageBox is cleared.</summary>
    public class MeDiagException : Exception
    {
        public MeDiagException(string message)
            : this(message, null)
        {
        }

        public MeDiagException(string message, Exception innerException)
            : base(message, innerException)
        {
            ShowMessageBox = true;
            IconToShow = MessageBoxIcon.Error;
        }

        public bool ShowMessageBox { get; set; }

        public MessageBoxIcon IconToShow { get; set; }
    }
}

namespace Common.Communication
{
    /// <summary>A channel failed: no device, malformed or missing reply, refused request.</summary>
    public class CommChannelException : Exception
    {
        public CommChannelException(string message)
            : this(message, ChannelType.None)
        {
        }

        public CommChannelException(string message, ChannelType channel)
            : base(message)
        {
            Channel = channel;
        }

        public CommChannelException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Type of the channel that failed (None when not given).</summary>
        public ChannelType Channel { get; private set; }
    }

    /// <summary>The transport got no answer in time.</summary>
    public class TimeoutException : CommChannelException
    {
        /// <summary>IPMI completion code "timeout while processing command".</summary>
        public const byte TimeoutCompletionCode = 0xC3;

        public TimeoutException(string message)
            : this(message, ChannelType.None)
        {
        }

        public TimeoutException(string message, ChannelType channel)
            : this(message, channel, TimeoutCompletionCode)
        {
        }

        public TimeoutException(string message, ChannelType channel, byte errorCode)
            : base(message, channel)
        {
            ErrorCode = errorCode;
        }

        /// <summary>Completion code reported for the timeout.</summary>
        public byte ErrorCode { get; private set; }
    }

    /// <summary>The trace (MDES) stream from the firmware broke.</summary>
    public class MDESException : CommChannelException
    {
        public MDESException(string message)
            : base(message)
        {
        }

        public MDESException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>A communication device (USB adapter, driver) failed or is missing.</summary>
    public class CommDeviceException : Exception
    {
        public CommDeviceException(string message)
            : base(message)
        {
        }

        public CommDeviceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
