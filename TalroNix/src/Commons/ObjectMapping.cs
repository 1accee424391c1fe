/*
 * Registers a two-way AutoMapper mapping between the server entity and its model.
 */
using AutoMapper;

namespace TalroNix.Commons
{
    public class ObjectMapping : Profile
    {
        public ObjectMapping()
        {
            CreateMap<TalroNix.Entities.Server, TalroNix.Models.ServerModel>().ReverseMap();
        }
    }
}
