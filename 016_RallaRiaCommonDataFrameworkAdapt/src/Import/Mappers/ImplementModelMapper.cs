/*
 * Builds an ImplementModel from an ADAPT device model, copying its id, its description and the
 * given implement type. A null device model gives null.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ImplementModelMapper : IImplementModelMapper
    {
        public ImplementModel Map(DeviceModel implementModel, ImplementType implementType)
        {
            if (implementModel == null)
            {
                // Callers must handle null here; ImplementMapper checks for it before setting the
                // type.
                return null;
            }

            return new ImplementModel
            {
                Id = implementModel.Id.FindRallaRiaId(),
                Name = implementModel.Description,
                ImplementType = implementType
            };
        }
    }
}
