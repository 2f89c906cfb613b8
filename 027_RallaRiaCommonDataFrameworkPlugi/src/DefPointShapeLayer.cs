namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using Interfaces;
    using Representation.RepresentationSystem;
    using Representation.UnitSystem;

    /// <summary>
    /// Defines a base class for point shape layers.
    /// </summary>
    public class DefPointShapeLayer : DefShapeLayerBase, ISpatialShapeLayer
    {
        /// <summary>
        /// Holds the ordinal of the column that keeps the DefPointShape object for each row.
        /// </summary>
        private readonly IDataColumn _dcShape;

        #region constructor...

        /// <summary>
        ///     <c>DefPointShapeLayer</c> constructor to create a new point shape layer. The constructor
        ///     initializes a point layer with source and target unit of measures.
        /// </summary>
        /// <param name="uomSource">the source unit of measure</param>
        /// <param name="uomTarget">the target unit of measure</param>
        public DefPointShapeLayer(UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
            : base(uomSource, uomTarget)
        {
            // create proper table columns, x coordinate
            XCoordinateColumn = AddColumn("X", typeof (double));
            // create proper table columns, y coordinate
            YCoordinateColumn = AddColumn("Y", typeof (double));
            // create the shape column
            _dcShape = AddColumn("Shape", typeof (DefPointShape));
        }

        #endregion

        #region implementation members...

        /// <summary>
        /// X and Y are added before Shape, so in a point layer they take the first two table
        /// columns and Shape follows them.
        /// </summary>
        internal IDataColumn XCoordinateColumn { get; set; }

        internal IDataColumn YCoordinateColumn { get; set; }

        #endregion

        #region Interface Inheritance members...

        /// <summary>
        ///     <c>ShapeLayerType</c> returns the shape layer type as defined by <c>SpatialShapeLayerType</c>.
        ///     This property will always point to SpatialShapeLayerType.point for point layers.
        /// </summary>
        public SpatialShapeLayerType ShapeLayerType => SpatialShapeLayerType.point;

        /// <summary>
        ///     <c>CurrentShape</c> returns a reference to the current Shape that the cursor 
        ///     of the iterator for the layer is pointing at.
        ///     <p><b>Usage Notes:</b> if the cursor is pointing at the end of the layer (not pointing at anything), a null value
        ///         is returned.
        ///     </p>
        /// </summary>
        public override IShape CurrentShape => (DefPointShape) CurrentRow[_dcShape.Ordinal];

        /// <summary>
        ///     <c>NewShape</c> Creates a new point shape and returns a reference to it.<br/>
        ///     
        ///         This method is always used to create a new shape.
        ///         
        /// <p>Usage notes: This method should be used when adding new shapes to the shape layer. 
        ///                  Only instances created using this methods can be added to the shape layer. 
        ///                  Instances of Shapes not created by this method cannot be added to the shape layer.
        /// </p>
        /// </summary>
        /// <returns>An IShape point instance from the current shape layer.</returns>
        public override IShape NewShape()
        {
            // The row is added to the table before the shape is built, so by the time
            // DefPointShape sees the row, the cursor and channels already point at it.
            IDataRow iDataRow = NewRow();
            AddRow(iDataRow);

            var definedPointShape = new DefPointShape(this, iDataRow);
            // The shape object is stored in its own row, which lets CurrentShape read it back by
            // column ordinal.
            iDataRow[_dcShape.Ordinal] = definedPointShape;

            return definedPointShape;
        }

        /// <summary>
        ///     <c>SpatialLayerType</c> Returns the type of spatial type interface
        ///      reference being used. In this case it should always be <c>SpatialLayerType.shape</c>.
        /// </summary>
        public SpatialLayerType SpatialLayerType => SpatialLayerType.shape;

        #endregion
    }
}
