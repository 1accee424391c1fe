/*
 * Declares asynchronous operations to list, add and update servers as models.
 */
using TalroNix.Models;

namespace TalroNix.Services
{
    public interface IServerService
    {
        Task<List<ServerModel>> GetListServers();

        Task<int> AddServer(ServerModel server);

        Task UpdateServer(ServerModel server);
    }
}
