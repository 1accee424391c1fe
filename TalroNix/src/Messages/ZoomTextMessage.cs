/*
 * Message that carries one double as its Value, such as a text zoom level, for the messenger.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace TalroNix.Messages
{
    public class ZoomTextMessage : ValueChangedMessage<double>
    {
        public ZoomTextMessage(double value) : base(value)
        {
        }
    }
}
