/*
 * Persists ServerModel objects through an Entity Framework Core context and uses AutoMapper to
 * convert between ServerModel and the Server entity in both directions. Each write is saved at
 * once. Reads return newly mapped models, so changes to a returned model reach the database only
 * when it is passed back through UpdateServer.
 */
using AutoMapper;
using TalroNix.Entities;
using TalroNix.Models;
using TalroNix.SqliteDatabaseContext;
using Microsoft.EntityFrameworkCore;

namespace TalroNix.Services.Impl
{
    public class ServerServiceImpl : IServerService
    {
        private readonly ApplicationDbContext _dbContext;
        private readonly IMapper _mapper;

        public ServerServiceImpl(IMapper mapper, ApplicationDbContext dbContext)
        {
            _mapper = mapper;
            _dbContext = dbContext;
        }

        public async Task<int> AddServer(ServerModel server)
        {
            var serverEntity = _mapper.Map<Server>(server);
            _dbContext.Servers.Add(serverEntity);
            // Returns the number of state entries written, normally 1 for the single added row.
            return await _dbContext.SaveChangesAsync();
        }

        public async Task<List<ServerModel>> GetListServers()
        {
            var servers = await _dbContext.Servers.ToListAsync();
            return _mapper.Map<List<ServerModel>>(servers);
        }

        public async Task UpdateServer(ServerModel server)
        {
            // Find may return an already tracked instance without running a query. If no row has
            // server.Id, the whole update is skipped without any error.
            var existingServer = _dbContext.Servers.Find(server.Id);

            if (existingServer != null)
            {
                // The mapped copy is never attached to the context. SetValues only copies its
                // values onto the tracked entity, and only properties whose values differ are
                // marked modified.
                var updatedServer = _mapper.Map<Server>(server);

                // Update entity fields
                _dbContext.Entry(existingServer).CurrentValues.SetValues(updatedServer);

                await _dbContext.SaveChangesAsync();
            }
        }
    }
}
