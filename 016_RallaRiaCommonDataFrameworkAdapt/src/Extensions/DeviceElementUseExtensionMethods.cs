/*
 * Decodes a per-element working state from a packed numeric value in which each device element use
 * owns a 2-bit slot chosen by its Order.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using System;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class DeviceElementUseExtensionMethods
    {
        private const UInt32 ZeroBitMask = 0X00000000;

        public static long GetBitmaskForWorkState(this DeviceElementUse deviceElementUse)
        {
            // The slot mask for Order n is 0x3 shifted left by 2n, so Order 2 gives 0x30. An int
            // shift count uses only its low five bits, so Order 16 wraps to slot 0, which matches
            // the modulo below.
            var bitmask = DeviceElementUseExtensionMethods.ZeroBitMask | (uint)(0x3 << (2 * deviceElementUse.Order));

            return bitmask;
        }

        public static bool GetWorkingStateFromConsolidatedValue(this DeviceElementUse deviceElementUse, RepresentationValue consolidatedState)
        {
            if (consolidatedState == null)
            {
                // A missing consolidated value counts as working.
                return true;
            }
            
            // The cast throws if the value is some other kind of representation.
            var state = (NumericRepresentationValue)consolidatedState;
            var roundedNumber = state.Value.Value;
            var workingStates = (long)roundedNumber & deviceElementUse.GetBitmaskForWorkState();
            var index = deviceElementUse.Order % 16;
            // Only a slot value of 1 means working. For Order 2 and value 16: 16 & 0x30 = 0x10,
            // and shifting right by 4 gives 1, so the result is true. Slot values 0, 2 or 3 give
            // false.
            var booleanValue = (workingStates >> (2 * index)) == 1;

            return booleanValue;

        }
    }
}
