/*
 * Declares the profile-based counterpart of the model export, taking a profile model factory in
 * place of a plain one.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper
{
    public interface IProfileModelExporter
    {
        void Export(IRcdProfileModelFactory factory, IMapperFactory mapperFactory, IObjectModel objectModel);
    }
}
