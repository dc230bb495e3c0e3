// Stands in for OpenPop.NET's Pop3Client: only the members Valsanex calls, with the POP3
// protocol handed on to MailKit.
using MailKit.Security;
using OpenPop.Mime;
using OpenPop.Pop3.Exceptions;

namespace OpenPop.Pop3
{
    public class Pop3Client
    {
        private readonly MailKit.Net.Pop3.Pop3Client client = new MailKit.Net.Pop3.Pop3Client();

        /// <summary>
        /// useSsl means TLS from the first byte (as on port 995); without it the connection stays
        /// plain.
        /// </summary>
        public void Connect(string hostname, int port, bool useSsl)
        {
            client.Connect(hostname, port, useSsl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
        }

        public void Authenticate(string username, string password)
        {
            try
            {
                client.Authenticate(username, password);
            }
            catch (AuthenticationException ex)
            {
                throw new InvalidLoginException(ex);
            }
        }

        public int GetMessageCount()
        {
            return client.GetMessageCount();
        }

        /// <summary>
        /// Ends the session with QUIT and closes the connection.
        /// </summary>
        public void Disconnect()
        {
            client.Disconnect(true);
        }

        /// <summary>
        /// messageNumber counts from 1, as in POP3.
        /// </summary>
        public Message GetMessage(int messageNumber)
        {
            return new Message(client.GetMessage(messageNumber - 1));
        }
    }
}
