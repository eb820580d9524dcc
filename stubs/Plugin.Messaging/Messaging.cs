/*
 * Stand-in for the Plugin.Messaging package (not served by the registry). EmailMessenger stands
 * in for the phone's mail app: it shows the mail it is handed, subject and body, on the console.
 * CanSendEmail tells whether the phone has a mail app; it does unless set otherwise.
 */
using System;

namespace Plugin.Messaging
{
    public interface IEmailMessage
    {
        string Subject { get; }
        string Message { get; }
    }

    public interface IEmailTask
    {
        bool CanSendEmail { get; }
        void SendEmail(IEmailMessage email);
    }

    public class EmailMessage : IEmailMessage
    {
        public string Subject { get; set; }
        public string Message { get; set; }
    }

    public class EmailMessageBuilder
    {
        private readonly EmailMessage email = new EmailMessage();

        public EmailMessageBuilder Subject(string subject)
        {
            email.Subject = subject;
            return this;
        }

        public EmailMessageBuilder Body(string body)
        {
            email.Message = body;
            return this;
        }

        public IEmailMessage Build()
        {
            return email;
        }
    }

    public class EmailMessenger : IEmailTask
    {
        public bool CanSendEmail { get; set; } = true;

        public void SendEmail(IEmailMessage email)
        {
            Console.WriteLine("mail: " + email.Subject);
            Console.WriteLine(email.Message);
        }
    }

    public class MessagingImplementation
    {
        public EmailMessenger EmailMessenger { get; } = new EmailMessenger();
    }

    public static class CrossMessaging
    {
        public static MessagingImplementation Current { get; } = new MessagingImplementation();
    }
}
