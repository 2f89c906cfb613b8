#region Using Directives

using System.Drawing;

#endregion

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    ///<summary>
    /// Represents an RCD Color.
    ///</summary>
    public sealed class RcdColor
    {
        #region Fields

        /// <summary>
        /// Index of the entry in the display palette. A byte, so its range is 0 to 255.
        /// </summary>
        private readonly byte _colorIndex;

        /// <summary>
        /// The colour shown for this index. System.Drawing.Color is a value type, so the stored
        /// copy cannot be changed from outside.
        /// </summary>
        private readonly Color _color;

        /// <summary>
        /// Whether the colour may be used on a background map, kept as given to the constructor.
        /// </summary>
        private readonly bool _isValidBackgroundMapColor;

        private readonly string _description;

		 #endregion

        #region Constructor

        ///<summary>
        /// Internal Constructor
        ///</summary>
        ///<param name="colorIndex"></param> 
        ///<param name="color"></param>
        ///<param name="isValidBackgroundMapColor"></param> 
        ///<param name="description"></param>
        internal RcdColor(byte colorIndex, Color color, bool isValidBackgroundMapColor, string description)
        {
            _colorIndex = colorIndex;
            _color = color;
            _isValidBackgroundMapColor = isValidBackgroundMapColor;
            _description = description;
        }

        #endregion

        #region Public Properties

        ///<summary>
        /// Gets the color index.
        ///</summary>
        ///<value>
        /// The color index.
        ///</value>
        public byte ColorIndex { get { return _colorIndex; } }

        ///<summary>
        /// Gets the color.
        ///</summary>
        ///<value>
        /// The color the color index is.
        ///</value>
        public Color Color { get { return _color; } }

        ///<summary>
        /// Gets the flag indicating if the color is a valid color to be used with background map.
        ///</summary>
        ///<value>
        /// A flag indicating if the color is a valid color to be used with background map.
        ///</value>
        public bool IsValidBackgroundMapColor { get { return _isValidBackgroundMapColor; } }

        ///<summary>
        /// Gets the color description.
        ///</summary>
        ///<value>
        /// The color description.
        ///</value>
        public string Description { get { return _description; } }

        #endregion
    }
}
