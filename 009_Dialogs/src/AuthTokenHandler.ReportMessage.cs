/*
 * Chooses the text, prefix and suffix for a report from the client's method, its context and this
 * handler's Metadata, and sends recorded errors down one of two paths depending on Transport. Each
 * comparison value and each text comes from a lookup in ValueTable or StringTable.
 */
using System;

namespace Dialogs
{
    public partial class AuthTokenHandler : SessionChannel
    {
        /// <summary>
        /// message starts empty. prefix and suffix are ref parameters, so they keep the caller's
        /// values unless a branch overwrites them. The method comparisons run in order and the
        /// first match wins. If no method matches, message stays empty.
        /// </summary>
        private void ResolveMessage(out String message, ref String prefix, ref String suffix)
        {
            message = "";
            if ((int)ActivationState.Client.Method == ValueTable.GetValue(23724))
            {
                message = StringTable.GetString(20779);
            }
            else if ((int)ActivationState.Client.Method == ValueTable.GetValue(23728))
            {
                message = StringTable.GetString(20812);
            }
            else if ((int)ActivationState.Client.Method == ValueTable.GetValue(23732))
            {
                message = StringTable.GetString(20845);
            }
            else if ((int)ActivationState.Client.Method == ValueTable.GetValue(23736))
            {
                message = StringTable.GetString(20876);
            }
            else if ((int)ActivationState.Client.Method == ValueTable.GetValue(23740))
            {
                message = StringTable.GetString(20907);
            }
            else if ((int)ActivationState.Client.Method == ValueTable.GetValue(23744))
            {
                // Metadata chooses between two sets of message and suffix. The first set is the
                // same one that the later method branch assigns outright.
                if ((int)Metadata == ValueTable.GetValue(23748) || (int)Metadata == ValueTable.GetValue(23752))
                {
                    message = StringTable.GetString(20938);
                    prefix = StringTable.GetString(16766);
                    suffix = StringTable.GetString(17364);
                }
                else
                {
                    message = StringTable.GetString(20967);
                    prefix = StringTable.GetString(16766);
                    suffix = StringTable.GetString(9926);
                }
            }
            else if ((int)ActivationState.Client.Method == ValueTable.GetValue(23756))
            {
                message = StringTable.GetString(20938);
                prefix = StringTable.GetString(16766);
                suffix = StringTable.GetString(17364);
            }
            else if ((int)ActivationState.Client.Method == ValueTable.GetValue(23760))
            {
                message = StringTable.GetString(20996);
                prefix = StringTable.GetString(9926);
                suffix = StringTable.GetString(9910);
            }
            else if ((int)ActivationState.Client.Method == ValueTable.GetValue(23764))
            {
                message = StringTable.GetString(21019);
                prefix = StringTable.GetString(9926);
                suffix = StringTable.GetString(9910);
            }
            else if ((int)ActivationState.Client.Method == ValueTable.GetValue(23768))
            {
                // customMessage is used only when its length is greater than the looked-up
                // threshold. Otherwise a table string takes its place. The prefix and suffix are
                // set either way.
                if (customMessage.Length > ValueTable.GetValue(23772))
                {
                    message = customMessage;
                }
                else
                {
                    message = StringTable.GetString(19039);
                }
                prefix = StringTable.GetString(9926);
                suffix = StringTable.GetString(9910);
            }
            // This check runs after the whole method chain, so a matching Context replaces every
            // value set above. It also gives prefix and suffix the same string.
            if ((int)ActivationState.Client.Context == ValueTable.GetValue(23776))
            {
                message = ResolveSuffix();
                prefix = StringTable.GetString(9910);
                suffix = StringTable.GetString(9910);
            }
        }

        /// <summary>
        /// Returns one of two table strings, chosen only by Metadata. Its one caller uses the
        /// result as the message, not as a suffix.
        /// </summary>
        private String ResolveSuffix()
        {
            if ((int)Metadata == ValueTable.GetValue(23780) || (int)Metadata == ValueTable.GetValue(23784))
            {
                return StringTable.GetString(21050);
            }
            return StringTable.GetString(21061);
        }

        /// <summary>
        /// Three Transport values go to SendReport, and every other value goes to TrySendReport.
        /// All arguments, including handled, are passed through unchanged.
        /// </summary>
        public override bool TryRecordError(String name, Double value, Point3 point, String text, out Boolean handled)
        {
            if ((int)Transport == ValueTable.GetValue(23788) || (int)Transport == ValueTable.GetValue(23792) || (int)Transport == ValueTable.GetValue(23796))
            {
                return SendReport(name, value, point, text, out handled);
            }
            return TrySendReport(name, value, point, text, out handled);
        }
    }
}
