/*
 * A value-type message header with addressing, sequencing and text fields. The constructor fills
 * every field from its arguments except two: Kind, which it reads from DataReader, and Footer,
 * which starts empty.
 */
using System;


namespace Telemetry
{
    public struct PacketHeader
    {
        public MessageKind Kind;
        public string Sender;
        public string Recipient;
        public int Sequence;
        public short Priority;
        public short Retries;
        public short Flags;
        public string Subject;
        public string Body;
        public string Footer;
        public PacketHeader(string sender, string recipient, string subject, string body, int sequence, short priority, short retries, short flags)
        {
            // Kind comes from DataReader rather than from the arguments, so a caller that needs a
            // particular kind assigns it after construction.
            Kind = (MessageKind)DataReader.ReadInt(268);
            Sender = sender;
            Recipient = recipient;
            Sequence = sequence;
            Priority = priority;
            Retries = retries;
            Flags = flags;
            Subject = subject;
            Body = body;
            Footer = "";
        }

        public PacketHeader CreateCopy()
        {
            // All ten fields are listed explicitly in this initializer, so any field left out of
            // the list would come back with its default value.
            return new PacketHeader
            {
                Kind = Kind,
                Sequence = Sequence,
                Subject = Subject,
                Recipient = Recipient,
                Body = Body,
                Sender = Sender,
                Retries = Retries,
                Priority = Priority,
                Flags = Flags,
                Footer = Footer
            };
        }
    }
}
