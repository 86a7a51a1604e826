/*
 * Maps short codes to message text and overrides some base behaviour from SessionChannel.
 * GetErrorText compares a code against values read from ValueTable in a fixed order and returns
 * the matching StringTable text. HasErrors either calls ResetState2 and reads a table value, or
 * defers to the base class, depending on IsEnabled5. ApplyDefaults2 sends a fault built from a
 * table value. CanHandle hands its arguments to ValidateActivation.
 */
namespace Dialogs
{
    public partial class ActivationValidator : SessionChannel
    {
        /// <summary>
        /// Returns an empty string for code 0 without reading ValueTable. Any other code is checked
        /// against eight table values in turn, and the first one it equals wins, so if two table
        /// entries hold the same value, the earlier branch hides the later one.
        /// </summary>
        private string GetErrorText(short code)
        {
            bool flag = code == 0;
            string result;
            if (flag)
            {
                result = "";
            }
            else
            {
                // The text chosen here, 23376, is also the fallback at the end, so a code matching
                // this entry looks the same as an unknown code.
                bool flag2 = code == ValueTable.GetValue(27400);
                if (flag2)
                {
                    result = StringTable.GetString(23376);
                }
                else
                {
                    bool flag3 = code == ValueTable.GetValue(27404);
                    if (flag3)
                    {
                        result = StringTable.GetString(24245);
                    }
                    else
                    {
                        bool flag4 = code == ValueTable.GetValue(27408);
                        if (flag4)
                        {
                            result = StringTable.GetString(24250);
                        }
                        else
                        {
                            bool flag5 = code == ValueTable.GetValue(27412);
                            if (flag5)
                            {
                                result = StringTable.GetString(24255);
                            }
                            else
                            {
                                bool flag6 = code == ValueTable.GetValue(27416);
                                if (flag6)
                                {
                                    result = StringTable.GetString(24262);
                                }
                                else
                                {
                                    bool flag7 = code == ValueTable.GetValue(27420);
                                    if (flag7)
                                    {
                                        result = StringTable.GetString(23351);
                                    }
                                    else
                                    {
                                        bool flag8 = code == ValueTable.GetValue(27424);
                                        if (flag8)
                                        {
                                            result = StringTable.GetString(23358);
                                        }
                                        else
                                        {
                                            bool flag9 = code == ValueTable.GetValue(27428);
                                            if (flag9)
                                            {
                                                result = StringTable.GetString(23367);
                                            }
                                            else
                                            {
                                                // Any nonzero code matching none of the eight
                                                // entries ends up here and gets the same text as the
                                                // first match.
                                                result = StringTable.GetString(23376);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        public override bool HasErrors()
        {
            bool flag = IsEnabled5;
            bool result;
            if (flag)
            {
                // ResetState2 runs only on the enabled path, and it runs before the table read, so
                // the base HasErrors is skipped entirely.
                ResetState2();
                // The answer depends only on whether the table value is nonzero, not on anything
                // else in this instance.
                result = (ValueTable.GetValue(27432) != 0);
            }
            else
            {
                result = base.HasErrors();
            }
            return result;
        }

        public override void ApplyDefaults2()
        {
            // The raw table value is cast straight to LogOptions, so its number becomes the enum
            // value as it stands.
            SendFault((LogOptions)ValueTable.GetValue(27436));
        }

        public override bool CanHandle(CharacterRecord record, DialogHandler handler)
        {
            return ValidateActivation(record, handler);
        }
    }
}
