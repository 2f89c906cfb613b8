using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    /// <summary>A grower: the client that farms belong to.</summary>
    public interface IClient : INamedStateEntity<Guid>
    {
    }

    /// <summary>The maker of a product or of equipment.</summary>
    public interface IBrand : INamedStateEntity<Guid>, IReferenceID
    {
    }

    /// <summary>A kind of product (chemical type, fertilizer type) that products name.</summary>
    public interface IProductType : INamedEntity<Guid>, IReferenceID
    {
    }

    /// <summary>A kind of implement, which machine types list as compatible.</summary>
    public interface IImplementType : INamedStateEntity<Guid>, IReferenceID
    {
    }

    /// <summary>A tractor or other powered unit, with its type, definition and model.</summary>
    public interface IMachine : IEquipment<IMachineType, IMachineDefinition, IMachineModel>
    {
    }

    /// <summary>A named flag that marks points, lines or areas of a field.</summary>
    public interface IFlag : INamedStateEntity<Guid>
    {
    }

    /// <summary>One value of a user defined type (e.g. a load destination or a tillage type).</summary>
    public interface IUserDefinedTypeInstance : INamedStateEntity<Guid>, IReferenceID
    {
    }
}
