using System.Threading;
using MIRITIATopo;
using MIRITIAMath;

namespace Telemetry
{
    using System.Windows.Forms;
    using MIRITIACore;
    using MIRITIACommunication;

    public partial class BoundaryScanner : BaseLogger
    {
        public override void ShowErrorCode(int code)
        {
            ProcessSingleEntry($"---> AS {code}");
        }

        /// <summary>
        /// If no mode value matches, name and configName stay empty, and extraName and fallbackName
        /// keep the caller's values. Only the RTK modes and phase mode overwrite those two.
        /// </summary>
        private void ResolveMessageParts(out string name, out string configName, ref string extraName, ref string fallbackName)
        {
            name = "";
            configName = "";
            if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(0x2500))
            {
                name = "AS";
                configName = "M22AS_PnavParetRes";
            }
            else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(0x2504))
            {
                name = "AS1";
                configName = "M22AS";
            }
            else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(0x2508))
            {
                name = "AS5";
                configName = "M22AS_PnavParetRes";
            }
            else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(0x250c))
            {
                name = "AS5_ZDC";
                configName = "M22AS_PnavParetRes_Zdc";
            }
            else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(0x2510))
            {
                name = "AS10";
                configName = "M22AS_300";
            }
            else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(0x2514))
            {
                // In this mode debugEnabled chooses between two name sets, each with its own
                // fallback configuration.
                if (debugEnabled)
                {
                    name = "RTKAS";
                    configName = "M22RTKAS_PnavParetRes";
                    extraName = "";
                    fallbackName = "M22AS_PnavParetRes";
                }
                else
                {
                    name = "RTKAS10";
                    configName = "M22RTKAS10_PnavParetRes";
                    extraName = "";
                    fallbackName = "M22AS";
                }
            }
            else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(0x2518))
            {
                name = "RTKAS5";
                configName = "M22RTKAS";
                extraName = "";
                fallbackName = "";
            }
            else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(0x251c))
            {
                name = "RTKAS5_ZDC";
                configName = "M22RTKAS_300";
                extraName = "";
                fallbackName = "";
            }
            // The phase check comes after the mode checks and overrides all four outputs, so phase
            // mode always uses the default title with empty configuration names.
            if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(0x2520))
            {
                name = GetDefaultTitle();
                configName = "";
                extraName = "";
                fallbackName = "";
            }
        }

        private string GetDefaultTitle()
        {
            return "RTKAS10_PHASE";
        }

        /// <summary>
        /// Sends the timer command only when the setting at 0x2524 is non-zero, and requests a
        /// correction only when applyCorrection is set. It returns the timer command's result, or
        /// false if it was not sent.
        /// </summary>
        public override bool PromptUser(bool applyCorrection)
        {
            bool result = DataReader.ReadInt(0x2524) != 0;
            // Saves isBusy here and puts it back before returning, so the value read from 0x2528
            // applies only while this call runs.
            bool _done_as_100hz = this.isBusy;
            this.isBusy = DataReader.ReadInt(0x2528) != 0;
            if (result)
            {
                result = this.ProcessSingleEntry("SETIMER " + (ConnectionInfo.Flags2.TimerName + " " +
                    ConnectionInfo.Flags2.Extra.Period + " " +
                    ConnectionInfo.Flags2.Extra.Offset));
                // Waits for a delay read from the settings after the timer command, before any
                // correction request.
                Thread.Sleep(DataReader.ReadInt(0x2548));
            }
            if (applyCorrection)
            {
                this.ProcessRequest((CorrectionFlags)DataReader.ReadInt(0x254C));
            }
            this.isBusy = _done_as_100hz;
            return result;
        }

        public override void Reset2()
        {
        }
    }
}
