namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using Interfaces;
    using Representation.RepresentationSystem;
    using Representation.UnitSystem;

    /// <summary>
    ///     Implements a polygon shape layer where shapes are to define a polygon. A polygon can have parts
    ///     and be defined by multiple parts.
    /// </summary>
    public class DefPolygonShapeLayer : DefShapeLayerBase, ISpatialShapeLayer
    {
        /// <summary>
        /// Holds the ordinal of the column that keeps the DefPolygonShape object for each row.
        /// </summary>
        private readonly IDataColumn _dcShape;

        #region constructor ...

        /// <summary>
        ///     <c>DefPolygonShapeLayer</c> constructs a new polygon shape layer with a pair of source and target unit of measures. 
        /// </summary>
        /// <param name="uomSource">the source unit of measure</param>
        /// <param name="uomTarget">the target unit of measure</param>
        public DefPolygonShapeLayer(UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
            : base(uomSource, uomTarget)
        {
            // create the shape column
            _dcShape = AddColumn("Shape", typeof (DefPolygonShape));
        }

        #endregion

        #region Interface Inheritance members...

        /// <summary>
        ///     <c>ShapeLayerType</c> returns the shape layer type as defined by <c>SpatialShapeLayerType</c>.
        ///     This property will always point to SpatialShapeLayerType.polygon for polygon layers.
        /// </summary>
        public SpatialShapeLayerType ShapeLayerType => SpatialShapeLayerType.polygon;

        /// <summary>
        ///     <c>CurrentShape</c> returns a reference to the current Shape that the cursor 
        ///     of the iterator for the layer is pointing at.
        ///     <p><b>Usage Notes:</b> if the cursor is pointing at the end of the layer (not pointing at anything), a null value
        ///         is returned.
        ///     </p>
        /// </summary>
        public override IShape CurrentShape => (DefPolygonShape) CurrentRow[_dcShape.Ordinal];

        /// <summary>
        ///     <c>NewShape</c> Creates a new polygon shape and returns a reference to it.<br/>
        ///     
        ///         This method is always used to create a new shape.
        ///         
        /// <p>Usage notes: This method should be used when adding new shapes to the shape layer. 
        ///                  Only instances created using this methods can be added to the shape layer. 
        ///                  Instances of Shapes not created by this method cannot be added to the shape layer.
        /// </p>
        /// </summary>
        /// <returns>An IShape polygon instance from the current shape layer.</returns>
        public override IShape NewShape()
        {
            // AddRow runs first so that the cursor and every channel already sit on the new row
            // when the shape is created.
            IDataRow iDataRow = NewRow();
            AddRow(iDataRow);

            // create polygon's shape
            var definedPolygonShape = new DefPolygonShape(this);
            // Stores the shape in its row so CurrentShape can read it back. Unlike points, the
            // polygon shape does not receive the row itself.
            iDataRow[_dcShape.Ordinal] = definedPolygonShape;

            return definedPolygonShape;
        }

        /// <summary>
        ///     <c>SpatialLayerType</c> Returns the type of spatial type interface
        ///      reference being used. In this case it should always be <c>SpatialLayerType.shape</c>.
        /// </summary>
        public SpatialLayerType SpatialLayerType => SpatialLayerType.shape;

        #endregion

        #region IPolygonLayer support  methods ...

        /// <summary>
        /// 	<c>HasPoints</c> Returns false if there are no points in any of the polygon shapes.
        /// </summary>
        /// <remarks>if there are no points in any polygon shape loop, it is often an indication
        /// that a problem occurs during the construction of a polygon layer, and as result, no polygon
        /// shapes were added to the layer.</remarks>
        /// <returns>boolean true if there are shapes were added to the layer.</returns>
        public bool HasPoints()
        {
            // This search moves the layer cursor and leaves it changed afterwards, so callers must
            // call ResetShapeCursor before iterating again.
            bool Found = false;
            ResetShapeCursor();
            // Stops at the first point found in any part of any shape. A layer whose shapes all
            // have no parts or no points returns false.
            while (MoveToNextShape() && Found == false)
            {
                IShape iShape = CurrentShape;
                iShape.ResetPartCursor();
                while (iShape.MoveToNextPart() && Found == false)
                {
                    IPart iPart = iShape.CurrentPart;
                    iPart.ResetPointCursor();
                    while (iPart.MoveToNextPoint() && Found == false)
                    {
                        Found = true;
                    }
                }
            }
            return Found;
        }


        /// <summary>
        /// 	<c>CopySpatialData</c> Copy the Spatial Values (Channel) objects of the passed polygon layer
        /// instance to the current Polygon being pointed at by the Layer's Shape Iterator Cursor
        /// </summary>
        /// <param name="sourceLayer">Source polygon layer used as the source of the spatial data.</param>
        public void CopySpatialDataForCurrentShape(DefPolygonShapeLayer sourceLayer)
        {
            // Starts at column 1, copying every column after column 0 positionally. Both layers'
            // rows must have the same column layout, and the source layer's cursor must be on a
            // row.
            for (int SourceChannelCount = 1; SourceChannelCount < CurrentRow.ItemArray.Length; ++SourceChannelCount)
            {
                CurrentRow[SourceChannelCount] = sourceLayer.CurrentRow[SourceChannelCount];
            }
        }

        #endregion
    }
}
