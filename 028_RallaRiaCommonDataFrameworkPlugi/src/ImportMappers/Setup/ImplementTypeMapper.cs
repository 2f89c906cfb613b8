/*
 * Resolves imported implement types to the setup model's ImplementType objects. If the model
 * already finds one by ID, that one is reused. Otherwise a new one is created and appended to the
 * model's ImplementTypes list. The list overload maps each element in order, so the result has the
 * same count and null entries stay null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ImplementTypeMapper : IImplementTypeMapper
    {
        private readonly EntityMapper _entityMapper;

        public ImplementTypeMapper()
        {
            _entityMapper = new EntityMapper();
        }

        public List<ImplementType> Map(IList<IImplementType> implementTypes, ISetupModel setupModel)
        {
            return implementTypes.Select(i => Map(i, setupModel)).ToList();
        }

        public ImplementType Map(IImplementType implementType, ISetupModel setupModel)
        {
            if (implementType == null)
            {
                return null;
            }
            // The lookup comes first, so a type the model already finds is returned instead of
            // being added again.
            return setupModel.FindImplementType(implementType.ID) ?? CreateAndAddImplementType(implementType, setupModel);
        }

        private ImplementType CreateAndAddImplementType(IImplementType implementType, ISetupModel cdfSetupModel)
        {
            ImplementType jdImplementType = CreateImplementType(implementType);
            // Creates the list on first use so the Add below has a target.
            if (cdfSetupModel.ImplementTypes == null)
            {
                cdfSetupModel.ImplementTypes = new List<ImplementType>();
            }
            cdfSetupModel.ImplementTypes.Add(jdImplementType);
            return jdImplementType;
        }

        private ImplementType CreateImplementType(IImplementType implementType)
        {
            // EntityMapper copies the shared entity fields first. The reference ID is then set on
            // top of them.
            ImplementType jdImplementType = _entityMapper.Map<ImplementType>(implementType);
            jdImplementType.ReferenceId = implementType.RefID;
            // ReferenceIdSpecified is set to true for every created type, whatever RefID holds.
            jdImplementType.ReferenceIdSpecified = true;
            return jdImplementType;
        }
    }
}
