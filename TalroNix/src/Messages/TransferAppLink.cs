/*
 * Message that carries one app link string as its Value, for use with the MVVM Toolkit messenger.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace TalroNix.Messages
{
    public class TransferAppLink : ValueChangedMessage<string>
    {
        public TransferAppLink(string appLink) : base(appLink)
        {
        }
    }
}
