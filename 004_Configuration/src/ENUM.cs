/*
 * Declares the enumerations and one delegate type shared in the Configuration namespace. None of
 * the enums sets explicit values, so each member's number is its position counting from zero.
 */
using System;

namespace Configuration
{
    public enum SwitchState
    {
        Off,
        On
    }

    public enum LogLevel
    {
        None,
        Low,
        Medium,
        High
    }

    public enum FeatureMode
    {
        Disabled,
        Enabled
    }

    public enum ItemKind
    {
        Default,
        Alternate,
        Extended
    }

    /// <summary>
    /// Delegate for a parameterless method that returns a string array.
    /// </summary>
    public delegate String[] StringListProvider();

    /// <summary>
    /// Sequential values from Idle as 0 to Closed as 10, so Running is 4 and Faulted is 9.
    /// </summary>
    public enum Stage
    {
        Idle,
        Starting,
        Loading,
        Ready,
        Running,
        Paused,
        Resuming,
        Stopping,
        Stopped,
        Faulted,
        Closed
    }

    public enum Access
    {
        NoAccess,
        ReadOnly,
        WriteOnly,
        ReadWrite,
        Execute,
        FullControl
    }

    public enum Alignment
    {
        Left,
        Center,
        Right
    }

    public enum OutputFormat
    {
        Plain,
        Html,
        Xml
    }

    public enum Visibility
    {
        Hidden,
        Visible
    }

    public enum FlagState
    {
        Unset,
        Set
    }
}
