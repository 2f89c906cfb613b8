// Written for 026 (defined nowhere in the source): the callbacks that ModelUtil and the operation
// entities take.
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
    /// <summary>Tells whether the setup holds a product (or crop variety) with this ID.</summary>
    public delegate bool ProductVerifier(Guid productId);

    /// <summary>Copies the properties of one entity onto another (ModelUtil.SetEntityProperties).</summary>
    public delegate void ObjectSetter<T>(T toSet, T toCopy);
}
