/*
 * Maps framework clients, farms and fields to their RCD counterparts, one list per method, and
 * each method takes an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

using CDFClient = RallaRia.CommonDataFramework.ObjectModel.Setup.Client;
using RCDClient = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IClient;
using CDFField = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;
using RCDField = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IField;
using CDFFarm = RallaRia.CommonDataFramework.ObjectModel.Setup.Farm;
using RCDFarm = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IFarm;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IClientFarmFieldMapper
    {
        IList<RCDClient> MapClients(List<CDFClient> clients, ISetup setup);

        IList<RCDFarm> MapFarms(List<CDFFarm> farms, ISetup setup);

        IList<RCDField> MapFields(List<CDFField> fields, ISetup setup);
    }
}
