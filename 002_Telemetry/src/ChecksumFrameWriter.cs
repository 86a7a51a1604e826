using System;
using System.Text;

namespace Telemetry
{
    public partial class ChecksumFrameWriter : BaseLogger
    {

        private ulong SessionTimeout;
        protected bool Enabled;
        protected string CurrentValue;

        protected bool IsCommitted;
        private string Label;

        protected bool IsBusy;
        protected bool IsPending;

        protected Validity Mode;
        protected SessionToken Channel;
        protected byte[] Payload;

        protected int Attempts;

        /// <summary>
        ///     实例化 ChecksumFrameWriter。
        /// </summary>
        /// <param name="profile">
        ///     任务指针
        /// </param>
        /// <param name="options">
        ///     任务选项
        /// </param>
        /// <param name="coldStart">
        ///     是否进行冷启动
        /// </param>
        public ChecksumFrameWriter(ExtendedProfile profile, ControlOptions options, bool coldStart)
            : base(profile, options, coldStart)
        {
            this.SessionTimeout = (uint)DataReader.ReadInt(7680);
            this.Enabled = DataReader.ReadInt(7684) != 0;
            this.CurrentValue = "";

            this.Label = "";
            this.IsCommitted = DataReader.ReadInt(7688) != 0;

            this.IsBusy = DataReader.ReadInt(7692) != 0;
            this.IsPending = DataReader.ReadInt(7696) != 0;
            this.Mode = (Validity)DataReader.ReadInt(7700);
            this.Channel = new SessionToken(ReceiveText);
            this.Attempts = DataReader.ReadInt(7704);
            this.Payload = new byte[DataReader.ReadInt(7708)];


            Viewport.AutoScale = DataReader.ReadInt(7712) != 0;
            this.UseBuffer = DataReader.ReadInt(7716) != 0;
            this.DebugEnabled = DataReader.ReadInt(7720) != 0;
        }
        protected override void RestoreState()
        {
            this.IsActive = DataReader.ReadInt(4704) != 0;
            this.IsLoading = DataReader.ReadInt(4708) != 0;
            this.IsSuspended = DataReader.ReadInt(4712) != 0;
            this.IsStreaming = DataReader.ReadInt(4716) != 0;
            this.Enabled = DataReader.ReadInt(4720) != 0;
            this.IsOpen = OpenPort();
            if (this.IsOpen && this.ReadNamedValue(StringTable.GetString(9380), DataReader.ReadInt(4724) != 0))
            {
                this.Owner = GetStoredOwner();
                this.LoadLicenseType();

                if ((int)this.Mode == DataReader.ReadInt(4728))
                {
                    this.Channel = new SessionToken(ReceiveFrame);
                    this.Payload = new byte[DataReader.ReadInt(4732)];
                    this.UseBuffer = DataReader.ReadInt(4736) != 0;
                }

                this.IsActive = DataReader.ReadInt(4740) != 0;
                this.Log(StringTable.GetString(9425));
            }

            if (!this.IsActive)
            {
                this.CloseSession();
                this.ClearState();
            }

            this.RefreshState();
            this.IsLoading = DataReader.ReadInt(4744) != 0;
        }
        public override void SetVisible2(bool visible)
        {
            this.Reset();

            if (visible)
            {
                this.FinishLoad();
            }

            base.SetVisible2(visible);
        }

        public override void HandleResponse(CorrectionFlags correction)
        {
            base.HandleResponse(correction);

            try
            {
                if (this.IsActive && this.Gateway != null && this.IsOpen)
                {
                    if ((int)this.Connection.History.Phase == DataReader.ReadInt(4748))
                    {
                        if (this.PendingRequest == null)
                        {
                            this.Evaluate();
                        }
                    }

                    this.SaveResponse(correction);
                    this.IsStreaming = DataReader.ReadInt(4756) != 0;
                }
            }
            catch (Exception)
            {
                this.IsActive = DataReader.ReadInt(4760) != 0;
                this.IsStreaming = DataReader.ReadInt(4764) != 0;
            }
        }

        protected string ExtractValue()
        {
            this.CurrentValue = StringTable.GetString(9462);
            string text;
            if (this.Gateway.TryRead(StringTable.GetString(9477) + LicenseFiles.LineEnd, out text))
            {
                int index = text.IndexOf(this.CurrentValue);
                if (index >= DataReader.ReadInt(4768))
                {
                    text = text.Substring(index);
                    index = text.IndexOf(LicenseFiles.LineEnd);
                    if (index >= DataReader.ReadInt(4772))
                    {
                        text = text.Substring(DataReader.ReadInt(4776), index + DataReader.ReadInt(4780));

                        return text;
                    }
                    return "";
                }
                return "";
            }
            return "";
        }

        protected virtual void SaveResponse(CorrectionFlags correction)
        {
            if (!this.Enabled)
            {
                this.IsBusy = DataReader.ReadInt(4784) != 0;
                try
                {
                    if (this.IsActive && this.Gateway != null && this.IsOpen)
                    {
                        string command, modeText;
                        if (this.Connection.Options.Format == DataReader.ReadInt(4788))
                        {
                            modeText = StringTable.GetString(9502);
                        }
                        else if (this.Connection.Options.Format == DataReader.ReadInt(4792))
                        {
                            modeText = StringTable.GetString(9509);
                        }
                        else if (this.Connection.Options.Format == DataReader.ReadInt(4796))
                        {
                            modeText = StringTable.GetString(9518);
                        }
                        else
                        {
                            modeText = StringTable.GetString(9527);
                        }
                        string prefix = StringTable.GetString(9534);
                        double value = this.Connection.Preferences.Rate * DataReader.ReadDouble(4800);
                        command = prefix + value.ToString(StringTable.GetString(9579));
                        this.ReadNamedValue(command, WaitReply);

                        command = StringTable.GetString(9584);
                        this.ReadNamedValue(command, WaitReply);

                        command = StringTable.GetString(9621);
                        this.ReadNamedValue(command, WaitReply);

                        if (this.Mode == 0)
                        {
                            command = StringTable.GetString(9658);
                            this.ReadNamedValue(command, WaitReply);
                            command = StringTable.GetString(9695) + modeText;
                            this.ReadNamedValue(command, WaitReply);
                            
                        }
                        else
                        {
                            command = StringTable.GetString(9695) + modeText;
                            this.ReadNamedValue(command, WaitReply);
                            if (this.UseAltMode)
                            {
                                command = StringTable.GetString(9726) + modeText;
                                this.ReadNamedValue(command, WaitReply);
                            }
                            else
                            {
                                command = StringTable.GetString(9658);
                                this.ReadNamedValue(command, WaitReply);
                            }
                        }
                        
                        if ((int)this.Connection.History.Phase == DataReader.ReadInt(4808) || (int)this.Connection.History.Phase == DataReader.ReadInt(4812) || (int)this.Connection.History.Phase == DataReader.ReadInt(4816) || (int)this.Connection.History.Phase == DataReader.ReadInt(4820))
                        {
                            command = StringTable.GetString(9767);
                            this.ReadNamedValue(command, WaitReply);
                        }

                        this.LastCorrection = correction;
                        this.Enabled = DataReader.ReadInt(4824) != 0;
                    }
                }
                catch (Exception)
                {
                    this.IsActive = DataReader.ReadInt(4828) != 0;
                }
                finally
                {
                    this.IsBusy = DataReader.ReadInt(4832) != 0;
                }
            }
        }

        protected virtual void FinishLoad()
        {
            if (this.IsActive)
            {
                string command = StringTable.GetString(9806);
                this.ReadNamedValue(command, DataReader.ReadInt(4836) != 0);
                this.Enabled = DataReader.ReadInt(4840) != 0;
                this.IsPending = DataReader.ReadInt(4844) != 0;
            }
        }

        public override void Reset()
        {
            try
            {
                if (this.Gateway != null && this.IsOpen && !this.IsSuspended)
                {
                    if (this.IsActive)
                    {
                        this.IsStreaming = DataReader.ReadInt(4848) != 0;
                    }
                }
            }
            catch (Exception)
            {
                this.IsActive = DataReader.ReadInt(4852) != 0;
                this.IsStreaming = DataReader.ReadInt(4856) != 0;
            }

            base.Reset();
        }

        public override void SetFocus(bool focused)
        {
            base.SetFocus(focused);
            if (focused)
            {
                if (!this.IsPending)
                {
                    this.ReadNamedValue(StringTable.GetString(9823), DataReader.ReadInt(4860) != 0);
                    this.IsPending = DataReader.ReadInt(4864) != 0;
                }
            }
            else
            {
                if (this.IsPending)
                {
                    this.IsPending = DataReader.ReadInt(4868) != 0;
                    this.ReadNamedValue(StringTable.GetString(9864), DataReader.ReadInt(4872) != 0);
                }
            }
        }

        public override string ReadRawValue()
        {
            string text = "";
            this.CurrentValue = StringTable.GetString(9887);
            if (this.Gateway.TryRead(StringTable.GetString(9962) + LicenseFiles.LineEnd, out text))
            {
                int index = text.IndexOf(StringTable.GetString(10025));
                if (index >= DataReader.ReadInt(4876))
                {
                    text = text.Substring(index + DataReader.ReadInt(4880));
                    text = this.TruncateAtChar(text);
                }
            }
            return text;
        }

        public override void SendAck()
        {
            string modeText;
            if (this.Connection.Options.Format == DataReader.ReadInt(4884))
            {
                modeText = StringTable.GetString(9502);
            }
            else
            {
                modeText = StringTable.GetString(9527);
            }

            this.ReadNamedValue(StringTable.GetString(10034) + modeText, DataReader.ReadInt(4888) != 0);
        }

        public override void Ping()
        {
            string command = StringTable.GetString(10065);
            this.ReadNamedValue(command, DataReader.ReadInt(4892) != 0);
            Viewport.SetRange(DataReader.ReadInt(4896) != 0, DataReader.ReadDouble(4900), DataReader.ReadInt(4908) != 0, DataReader.ReadDouble(4912));
        }



        public override void WriteHeaders(ProfileHeader header)
        {
            base.WriteHeaders(header);

            this.IsPending = DataReader.ReadInt(4920) != 0;
            string text;
            string command = StringTable.GetString(9806);
            this.ReadNamedValue(command, DataReader.ReadInt(4924) != 0);
            if (header.Version == 0 && (int)this.Mode == DataReader.ReadInt(4928))
            {
                command = StringTable.GetString(10084) + header.Size;
                this.ReadNamedValue(command, DataReader.ReadInt(4932) != 0);
            }

            if (header.Column != 0)
            {
                text = this.GetMessageText(header.Column);
                command = StringTable.GetString(9695) + text;
                this.ReadNamedValue(command, DataReader.ReadInt(4936) != 0);
            }

            if (header.Row != 0)
            {
                text = this.GetMessageText(header.Row);
                command = StringTable.GetString(10121) + text;
                this.ReadNamedValue(command, DataReader.ReadInt(4940) != 0);
            }

            if (header.Width != 0)
            {
                text = this.GetMessageText(header.Width);
                command = StringTable.GetString(10152) + text;
                this.ReadNamedValue(command, DataReader.ReadInt(4944) != 0);
            }

            if (header.Height != 0)
            {
                text = this.GetMessageText(header.Height);
                command = StringTable.GetString(10183) + text;
                this.ReadNamedValue(command, DataReader.ReadInt(4948) != 0);
            }

            if (header.Depth != 0)
            {
                text = this.GetMessageText(header.Depth);
                command = StringTable.GetString(10214) + text;
                this.ReadNamedValue(command, DataReader.ReadInt(4952) != 0);
            }

            if (header.Offset != 0)
            {
                text = this.GetMessageText(header.Offset);
                command = StringTable.GetString(10245) + text;
                this.ReadNamedValue(command, DataReader.ReadInt(4956) != 0);
            }

            if (header.Stride != 0)
            {
                text = this.GetMessageText(header.Stride);
                command = StringTable.GetString(10276) + text;
                this.ReadNamedValue(command, DataReader.ReadInt(4960) != 0);
            }
        }
    }
}
