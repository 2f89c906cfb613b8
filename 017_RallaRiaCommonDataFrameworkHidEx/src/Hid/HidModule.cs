/*
 * Holds the values read from one row of any HID file kind. Each mapper fills the fields its file
 * holds, and the rest stay null or the DateTime default.
 */
using System;

namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public class HidModule
    {
        public string ModuleId { get; set; }
        public string SerialNumber { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public DateTime CreationDateGmt { get; set; }
        public DateTime CreationDateLocal { get; set; }
        public string TagCount { get; set; }
        public string Client { get; set; }
        public string Farm { get; set; }
        public string Field { get; set; }
        public string Operator { get; set; }
        public string GinId { get; set; }
        public string ProducerId { get; set; }
        public string CropVariety { get; set; }
        public string MachineSerialNumber { get; set; }
        public double? Moisture { get; set; }
        public double? BaleDiameter { get; set; }
        public double? BaleWeight { get; set; }
        public double? DropLatitude { get; set; }
        public double? DropLongitude { get; set; }
        public double? IncrementalArea { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Joins client, farm and field with no separator, treating a null part as empty; for
        /// example, A, null and C give AC.
        /// </summary>
        public string CFF => Client + Farm + Field;
        /// <summary>
        /// Uses the same joining rule. A MODULE row sets no gin, producer or operator, so its key
        /// is the machine serial number alone.
        /// </summary>
        public string SessionKey => GinId + ProducerId + MachineSerialNumber + Operator;   
    }
}
