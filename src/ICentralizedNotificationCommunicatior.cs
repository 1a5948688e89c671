/*
 * Declares operations to open a message alone or within its parent container, plus an event named
 * for maximizing central notification.
 */
using FenvoRix.OnSite.Application.Messages.Queries.GetParentContainerIdentifier;
using System;
using System.Threading.Tasks;

namespace FenvoRix.OnSite.Infrastructure
{
    public interface ICentralizedNotificationCommunicatior
    {
        event EventHandler<EventArgs> ShouldMaximizeCentralNotification;
        void OpenMessageContainer(ParentContainerDto parentContainerDto, Guid messageID);
        Task OpenMessage(Guid messageID);
    }
}
