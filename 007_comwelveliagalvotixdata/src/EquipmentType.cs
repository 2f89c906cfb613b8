using System;

namespace com.welvelia.galvotix.data
{
    /// <summary> 
    /// This bean represents the association between and ERID and it's associated Equipment Type translated
    /// </summary>
    public class EquipmentType
    {
        /// <summary>
        /// Returns a String of the ERID that this input is representing
        /// </summary>
        public string Erid { get; }

        /// <summary>
        /// Returns the EquipmentType that this input is configured as
        /// </summary>
        public string EquipmentTypeProtoEnum { get; }

        /// <summary>
        /// Main constructor for creating an Equipment Type object
        /// </summary>
        /// <param name="erid">Erid associated to the enum</param>
        /// <param name="equipmentTypeProtoEnum">Translated enum associated to the erid</param>
        public EquipmentType(string erid, string equipmentTypeProtoEnum)
        {
            // Both values are stored exactly as passed, with no null or format check, so callers
            // must supply a valid ERID and translated type. The getter-only properties make the
            // pairing immutable once built, so a new instance is needed to change either value.
            Erid = erid;
            EquipmentTypeProtoEnum = equipmentTypeProtoEnum;
        }
    }

}
