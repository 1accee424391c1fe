/*
 * Message that carries one boolean as its Value, for use with the MVVM Toolkit messenger.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace TalroNix.Messages
{
    public class UsingBackupSystem : ValueChangedMessage<bool>
    {
        public UsingBackupSystem(bool value) : base(value)
        {

        }
    }
}
