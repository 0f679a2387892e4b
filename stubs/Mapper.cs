// Stand-in for AutoMapper 4's static API (Mapper.CreateMap / Mapper.Map), which no registry serves:
// it keeps one served AutoMapper 14 configuration a thread and hands each mapping on to it.
extern alias Served;
using System;
using System.Collections.Generic;
using Served::AutoMapper;

namespace AutoMapper
{
    public static class Mapper
    {
        [ThreadStatic] static MapperConfigurationExpression Configuration;
        [ThreadStatic] static Dictionary<(Type, Type), object> Maps;
        [ThreadStatic] static IMapper Built;

        // A pair already created returns its map, so ForMember calls on it add up.
        public static IMappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>()
        {
            if (!(Maps ??= new Dictionary<(Type, Type), object>()).TryGetValue((typeof(TSource), typeof(TDestination)), out object map))
            {
                Maps[(typeof(TSource), typeof(TDestination))] = map = (Configuration ??= new MapperConfigurationExpression()).CreateMap<TSource, TDestination>();
                Built = null;
            }
            return (IMappingExpression<TSource, TDestination>)map;
        }

        public static TDestination Map<TSource, TDestination>(TSource source)
        {
            Built ??= new MapperConfiguration(Configuration).CreateMapper();
            return Built.Map<TSource, TDestination>(source);
        }
    }
}
