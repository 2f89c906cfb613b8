namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using Interfaces;
    using Representation.RepresentationSystem;
    using Representation.UnitSystem;

    /// <summary>
    /// Defines a base class for line layers.
    /// </summary>
    public class DefLineShapeLayer : DefShapeLayerBase, ISpatialShapeLayer
    {
        /// <summary>
        /// Holds the ordinal of the column that keeps the DefLineShape object for each row.
        /// </summary>
        private readonly IDataColumn _dcShape;

        #region constructor ...

        /// <summary>
        ///     <c>DefLineShapeLayer</c> Constructs a line shape layer with a pair of source and target unit of measures.
        /// </summary>
        /// <param name="uomSource">the source unit of measure</param>
        /// <param name="uomTarget">the target unit of measure</param>
        public DefLineShapeLayer(UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
            : base(uomSource, uomTarget)
        {
            // create the shape column
            _dcShape = AddColumn("Shape", typeof (DefLineShape));
        }

        #endregion

        #region Interface Inheritance members...

        /// <summary>
        ///     <c>ShapeLayerType</c> returns the shape layer type as defined by <c>SpatialShapeLayerType</c>.
        ///     This property will always point to SpatialShapeLayerType.line for line layers.
        /// </summary>
        public SpatialShapeLayerType ShapeLayerType => SpatialShapeLayerType.line;

        /// <summary>
        ///     <c>CurrentShape</c> returns a reference to the current Shape that the cursor 
        ///     of the iterator for the layer is pointing at.
        ///     <p><b>Usage Notes:</b> if the cursor is pointing at the end of the layer (not pointing at anything), a null value
        ///         is returned.
        ///     </p>
        /// </summary>
        public override IShape CurrentShape => (DefLineShape) CurrentRow[_dcShape.Ordinal];

        /// <summary>
        ///     <c>NewShape</c> Creates a new line shape and returns a reference to it.<br/>
        ///     
        ///         This method is always used to create a new shape.
        ///         
        /// <p>Usage notes: This method should be used when adding new shapes to the shape layer. 
        ///                  Only instances created using this methods can be added to the shape layer. 
        ///                  Instances of Shapes not created by this method cannot be added to the shape layer.
        /// </p>
        /// </summary>
        /// <returns>An IShape line instance from the current shape layer.</returns>
        public override IShape NewShape()
        {
            // AddRow runs before the shape is built, so the cursor and channels already point at
            // the new row.
            IDataRow iDataRow = NewRow();
            AddRow(iDataRow);

            var definedLineShape = new DefLineShape(this);
            // Stores the shape in its row so CurrentShape can read it back.
            iDataRow[_dcShape.Ordinal] = definedLineShape;

            return definedLineShape;
        }

        /// <summary>
        ///     <c>SpatialLayerType</c> Returns the type of spatial type interface
        ///      reference being used. In this case it should always be <c>SpatialLayerType.shape</c>.
        /// </summary>
        public SpatialLayerType SpatialLayerType => SpatialLayerType.shape;

        #endregion
    }
}
