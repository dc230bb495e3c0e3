// Stands in for OpenPop.NET's Message, MessageHeader and MessagePart: only the members Valsanex
// calls, with the MIME parsing handed on to MimeKit.
using System.Linq;
using MimeKit;

namespace OpenPop.Mime
{
    public class Message
    {
        private readonly MimeMessage message;

        public Message(MimeMessage message)
        {
            this.message = message;
            Headers = new MessageHeader(message);
        }

        public MessageHeader Headers { get; private set; }

        /// <summary>
        /// The first text/plain part of the mail, or null when it has none.
        /// </summary>
        public MessagePart FindFirstPlainTextVersion()
        {
            TextPart plainText = message.BodyParts.OfType<TextPart>().FirstOrDefault(part => part.IsPlain);
            return plainText == null ? null : new MessagePart(plainText);
        }

        /// <summary>
        /// The first text/html part of the mail, or null when it has none.
        /// </summary>
        public MessagePart FindFirstHtmlVersion()
        {
            TextPart htmlText = message.BodyParts.OfType<TextPart>().FirstOrDefault(part => part.IsHtml);
            return htmlText == null ? null : new MessagePart(htmlText);
        }
    }

    public class MessageHeader
    {
        public MessageHeader(MimeMessage message)
        {
            Subject = message.Subject ?? "";
            From = message.From;
        }

        public string Subject { get; private set; }

        /// <summary>
        /// ToString() gives the sender as "Name &lt;address&gt;", which System.Net.Mail.MailAddress
        /// reads.
        /// </summary>
        public InternetAddressList From { get; private set; }
    }

    public class MessagePart
    {
        private readonly TextPart part;

        public MessagePart(TextPart part)
        {
            this.part = part;
        }

        public string GetBodyAsText()
        {
            return part.Text;
        }
    }
}
