using System;

namespace App
{
    /// <summary>
    /// Arguments of one SampleSource tick.
    /// </summary>
    public class SampleEventArgs : EventArgs
    {
    }
}
