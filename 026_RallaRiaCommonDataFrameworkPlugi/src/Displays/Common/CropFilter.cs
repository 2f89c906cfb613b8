/*
 * Holds one crop's filter settings: an integer ID, a name, and six VariableNumber values for yield
 * and moisture bounds, crop weight and standard payable moisture. All properties are plain get/set
 * pairs with no validation, so any value, null included, is stored as given. OverrideFrom merges a
 * second filter into this one: it settles the IDs first and then replaces only the values that the
 * other filter actually supplies, leaving the rest as they were.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public class CropFilter
    {
        private int _id;
        private VariableNumber _maximumYield;
        private VariableNumber _minimumYield;
        private VariableNumber _maximumMoisture;
        private VariableNumber _minimumMoisture;
        private VariableNumber _cropWeight;
        private VariableNumber _standardPayableMoisture;

        public VariableNumber MaximumYield
        {
            get { return _maximumYield; }
            set { _maximumYield = value; }
        }

        public VariableNumber MinimumYield
        {
            get { return _minimumYield; }
            set { _minimumYield = value; }
        }

        public VariableNumber MaximumMoisture
        {
            get { return _maximumMoisture; }
            set { _maximumMoisture = value; }
        }

        public VariableNumber MinimumMoisture
        {
            get { return _minimumMoisture; }
            set { _minimumMoisture = value; }
        }

        public VariableNumber CropWeight
        {
            get { return _cropWeight; }
            set { _cropWeight = value; }
        }

        public VariableNumber StandardPayableMoisture
        {
            get { return _standardPayableMoisture; }
            set { _standardPayableMoisture = value; }
        }

       /// <summary>
       /// Starts as an empty string, so Name reads non-null until something assigns null to it.
       /// </summary>
       private string _name = string.Empty;

       /// <summary>
       /// Leaves ID at 0, Name empty and all six numbers null, so a filter built this way takes
       /// every value that a later OverrideFrom supplies.
       /// </summary>
       public CropFilter()
       {
       }

        /// <summary>
        /// Name of a Crop to filter to.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Constructor with all initial values set
        /// </summary>
        public CropFilter(int id, string name, VariableNumber maximumYield, VariableNumber minimumYield, 
                          VariableNumber maximumMoisture, VariableNumber minimumMoisture,
                          VariableNumber cropWeight, VariableNumber standardPayableMoisture)
        {
            // Assigns through the properties, so null arguments are kept as null and no range or
            // representation checks apply.
            ID = id;
            Name = name;
            MaximumYield = maximumYield;
            MinimumYield = minimumYield;
            MaximumMoisture = maximumMoisture;
            MinimumMoisture = minimumMoisture;
            CropWeight = cropWeight;
            StandardPayableMoisture = standardPayableMoisture;
        }

        /// <summary>
        /// ID of a Crop to filter to.
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Does nothing when the override is null. Otherwise the ID is settled before any other
        /// value changes, so a mismatch throws while this filter is still untouched.
        /// </summary>
        public void OverrideFrom(CropFilter cropFilterOverride)
        {
            if (cropFilterOverride != null)
            {
                // An ID of 0 counts as unset. Example: this ID 0 and override ID 5 gives ID 5;
                // this ID 3 and override ID 5 throws ApplicationException; this ID 3 and override
                // ID 0 also throws, because 0 differs from 3.
                if (ID != default(int))
                {
                    if (ID != cropFilterOverride.ID)
                    {
                        throw new System.ApplicationException(string.Format("ID's do not match {0} and {1}", ID, cropFilterOverride.ID));
                    }
                }
                else
                {
                    this.ID = cropFilterOverride.ID;
                }
                // A null Name in the override keeps the current name, but an empty string does
                // replace it.
                if (cropFilterOverride.Name != null)
                {
                    this.Name = cropFilterOverride.Name;
                }
                if (cropFilterOverride.CropWeight != null)
                {
                    // Builds a new VariableNumber from the override's representation, source unit
                    // and source value, so this filter holds its own object rather than the
                    // override's. The same pattern applies to each number below, and each is
                    // copied only when it is non-null.
                    this.CropWeight = new VariableNumber(cropFilterOverride.CropWeight.Representation, 
                                                         cropFilterOverride.CropWeight.SourceUnitOfMeasure,
                                                         cropFilterOverride.CropWeight.SourceValue);
                }
                if (cropFilterOverride.StandardPayableMoisture != null)
                {
                    this.StandardPayableMoisture = new VariableNumber(cropFilterOverride.StandardPayableMoisture.Representation, 
                                                                      cropFilterOverride.StandardPayableMoisture.SourceUnitOfMeasure,
                                                                      cropFilterOverride.StandardPayableMoisture.SourceValue);
                }
                if (cropFilterOverride.MaximumMoisture != null)
                {
                    this.MaximumMoisture = new VariableNumber(cropFilterOverride.MaximumMoisture.Representation, 
                                                              cropFilterOverride.MaximumMoisture.SourceUnitOfMeasure,
                                                              cropFilterOverride.MaximumMoisture.SourceValue);
                }
                if (cropFilterOverride.MinimumMoisture != null)
                {
                    this.MinimumMoisture = new VariableNumber(cropFilterOverride.MinimumMoisture.Representation, 
                                                              cropFilterOverride.MinimumMoisture.SourceUnitOfMeasure,
                                                              cropFilterOverride.MinimumMoisture.SourceValue);
                }
                // The yield bounds are taken independently, so an override that sets only
                // MaximumYield leaves MinimumYield as it was.
                if (cropFilterOverride.MaximumYield != null)
                {
                    this.MaximumYield = new VariableNumber(cropFilterOverride.MaximumYield.Representation, 
                                                           cropFilterOverride.MaximumYield.SourceUnitOfMeasure,
                                                           cropFilterOverride.MaximumYield.SourceValue);
                }
                if (cropFilterOverride.MinimumYield != null)
                {
                    this.MinimumYield = new VariableNumber(cropFilterOverride.MinimumYield.Representation, 
                                                           cropFilterOverride.MinimumYield.SourceUnitOfMeasure,
                                                           cropFilterOverride.MinimumYield.SourceValue);
                }
            }
        }
    }
}
