// Stand-in for the Windows Runtime's Windows.ApplicationModel: launch arguments, the resource loader and
// the e-mail composer. EmailManager keeps each composed message (recipients, subject, body, attachments)
// where a host can read it, as the phone would show it to the user.
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Storage.Streams;

namespace Windows.ApplicationModel.Activation
{
    public sealed class LaunchActivatedEventArgs
    {
        public string Arguments { get; internal set; } = "";
    }
}

namespace Windows.ApplicationModel.Resources
{
    public sealed class ResourceLoader
    {
        public static ResourceLoader GetForCurrentView(string name)
        {
            return new ResourceLoader();
        }
    }
}

namespace Windows.ApplicationModel.Email
{
    public sealed class EmailRecipient
    {
        public EmailRecipient(string address)
        {
            Address = address;
        }

        public string Address { get; }
    }

    public sealed class EmailAttachment
    {
        public EmailAttachment(string fileName, IRandomAccessStreamReference data)
        {
            FileName = fileName;
            Data = data;
        }

        public string FileName { get; }
        public IRandomAccessStreamReference Data { get; }
    }

    public sealed class EmailMessage
    {
        public IList<EmailRecipient> To { get; } = new List<EmailRecipient>();
        public string Subject { get; set; }
        public string Body { get; set; }
        public IList<EmailAttachment> Attachments { get; } = new List<EmailAttachment>();
    }

    public static class EmailManager
    {
        /// <summary>The messages the app has put in front of the user, in order.</summary>
        public static List<EmailMessage> ComposedMessages { get; } = new List<EmailMessage>();

        public static Task ShowComposeNewEmailAsync(EmailMessage message)
        {
            ComposedMessages.Add(message);
            return Task.CompletedTask;
        }
    }
}
