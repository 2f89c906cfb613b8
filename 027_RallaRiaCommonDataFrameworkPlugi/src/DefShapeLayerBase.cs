namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System;
    using System.Collections;
    using System.Globalization;
    using Interfaces;
    using Representation.RepresentationSystem;
    using Representation.UnitSystem;

    /// <summary>
    /// Base class shared by all Shape type Layers.
    /// </summary>
    public abstract class DefShapeLayerBase : ISpatialLayerSpatialValueCreator, ISpatiallyProjected
    {
        /// <summary>
        /// Package-internal so that the spatial value channels and shapes built on this layer can
        /// reach the backing table directly.
        /// </summary>
        internal ITable _dtTable;
        private IDataRow _currentRow;
        private readonly UnitOfMeasure _uomSource;
        private readonly UnitOfMeasure _uomTarget;
        /// <summary>
        /// Static, so the "cN" column-name counter is shared by every layer in the process rather
        /// than reset per layer. Two layers created one after the other get different channel
        /// column names, and the numbering never restarts while the process runs.
        /// </summary>
        private static int _currentColumnIndex = 1;
        /// <summary>
        /// A value of -1 means the cursor sits before the first row. MoveToNextShape
        /// pre-increments, so the first call lands on row 0.
        /// </summary>
        private int _currentRowIndex = -1;
        /// <summary>
        /// Holds every channel created by the AddSpatial* methods, in creation order. Cursor moves
        /// and new rows are passed on to each entry that implements ICSpatialValue, and entries
        /// that do not are skipped.
        /// </summary>
        private readonly ArrayList _spatialValues = new ArrayList();

        #region constructor...

        /// <summary>
        /// <c>DefShapeLayerBase</c> constructor Initialize an instance of DefShapeLayerBase
        /// The construction of an DefShapeLayerBase initializes a table by invoke
        /// the the constructor of <c>ListTable</c> class.<br/>
        ///  
        /// The list table implements the ITable interface which provides all
        /// the structure and methods to implement read/write forward only Tables.
        /// 
        /// <p>Note the characteristics of the list based table
        ///    <ul>
        ///       <li>Table can contain only unique Column instances</li>
        ///       <li>Rows can be added, data can be added to Columns in Rows.
        ///           Columns can be added but rows have to be created before additional
        ///           Columns can be added.
        ///       </li>        
        ///       <li>Creating and adding Rows, newly added Rows is not in effect until
        ///            the next row has been created. To insure the table is as expected
        ///            after all data Columns are added the last row has to be
        ///            created and added to the table using the NewRow and AddRow methods
        ///      </li>
        ///    </ul>
        ///    
        ///</p>     
        ///  <p>Usage notes: used to in the implementation of all Shape Layers as the
        ///  basis for those layers.It is here that the geometry of the layers is stored. 
        ///  </p>
        /// </summary>
        /// <param name="uomSource">the source unit of measure</param>
        /// <param name="uomTarget">the target unit of measure</param>
        public DefShapeLayerBase(UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
        {
            // Starts out with no projection. Callers that need one must assign it after
            // construction.
            SourceProjection = null;

            // The unit checks run before the table is created, so a rejected argument never leaves
            // a half-built layer behind.
            if (null == uomSource)
            {
                throw new ArgumentNullException(SpatialTools.SourceUnitOfMeasure);
            }
            if (null == uomTarget)
            {
                throw new ArgumentNullException(SpatialTools.TargetUnitOfMeasure);
            }

            _uomSource = uomSource;
            _uomTarget = uomTarget;

            // create the internal table
            _dtTable = new ListTable("LogData");
            // Puts the cursor in the before-first state, so a new layer needs no reset before its
            // first MoveToNextShape.
            ResetShapeCursor();
        }

        #endregion

        #region public implementation members...

        /// <summary>
        /// This is null before the first shape, after the last shape and after a reset. Anything
        /// that indexes into it must check the cursor position first.
        /// </summary>
        internal IDataRow CurrentRow => _currentRow;

        /// <summary>
        /// The row is only created here, not added. AddRow has to be called before the row counts
        /// as a shape.
        /// </summary>
        internal IDataRow NewRow()
        {
            return _dtTable.NewRow();
        }

        /// <summary>
        /// Only a null name is rejected here. Duplicate names and types are left to the table to
        /// handle.
        /// </summary>
        internal IDataColumn AddColumn(string columnName, Type type)
        {
            if (null == columnName)
            {
                throw new ArgumentNullException(SpatialTools.ColumnName);
            }

            return _dtTable.AddColumn(columnName, type);
        }

        /// <summary>
        /// Appending a row also moves the cursor onto it, so the shape just created becomes the
        /// current shape.
        /// </summary>
        internal void AddRow(IDataRow row)
        {
            if (null == row)
            {
                throw new ArgumentNullException(SpatialTools.DataRow);
            }

            // The row is appended before the cursor index is derived from Rows.Count. Reversing
            // these two steps would point the cursor at the previous row.
            _dtTable.Rows.Add(row);
            _currentRow = row;

            // setup cursor to point to new row
            _currentRowIndex = _dtTable.Rows.Count - 1;

            // init row in spatial value channels
            foreach (var spatialValue in _spatialValues)
            {
                // Channels that keep their own storage must grow by one row each time the layer
                // does, or they fall out of step with the layer's rows.
                var sValue = spatialValue as ICSpatialValue;
                if (null != sValue)
                {
                    sValue.NewRow();
                }
            }
        }

        /// <summary>
        /// Each read rebuilds the extent from scratch by walking every shape. It costs O(shapes),
        /// and it leaves the shape cursor past the end, so callers must reset before iterating
        /// again.
        /// </summary>
        public ISpatialExtent Extent
        {
            get
            {
                // define spatial extent object
                ISpatialExtent spatialExtent = new DefSpatialExtent();

                // initializes an instance with user supplied spatial extent
                var spatialExtentOperator = new SpatialExtentOperator(spatialExtent);

                // reset layer's shape enumerator
                ResetShapeCursor();
                // An empty layer never enters the loop, so the extent comes back in its default
                // state, where IsNull is true.
                while (MoveToNextShape())
                {
                    // get geometry of the shape at current position
                    spatialExtentOperator.Extend(CurrentShape.Extent);
                }

                return spatialExtent;
            }
        }


        #endregion

        /// <summary>
        /// The zero-based index of the current shape, or -1 before the first shape. After the last
        /// shape it can equal ShapeCount.
        /// </summary>
        internal int CurrentShapeIndex => _currentRowIndex;

        public UnitOfMeasure SourceUnitOfMeasure => _uomSource;

        public UnitOfMeasure TargetUnitOfMeasure => _uomTarget;

        /// <summary>
        /// This counts table rows, which is one per shape created through NewShape.
        /// </summary>
        public virtual long ShapeCount => _dtTable.Rows.Count;

        public SpatialProjection SourceProjection { get; set; }

        public abstract IShape CurrentShape { get; }

        #region IShapeIterator members ...

        /// <summary>
        ///     <c>NewShape</c> Creates and return a new shape. This method is always used to create a new shape.<br/>
        /// 
        ///      The new shape will cause the shape iterator to point to it as the new current position.
        ///      
        ///     <p>Usage notes: This method should be used when adding new shapes to the shape layer. 
        ///                  Only instances created using this methods can be added to the shape layer. 
        ///                  Instances of Shapes not created by this method cannot be added to the shape layer.
        ///     </p>
        /// </summary>
        /// <returns>IShape instance</returns>
        public abstract IShape NewShape();

        #endregion

        #region ISpatialLayerSpatialValueCreator implementation members...

        /// <summary>
        /// <c>AddSpatialValueDouble</c> Adds a Spatial Value Double (ISpatialValueDouble) to the Layer. <br/>
        /// 
        ///     Returns a valid referance to the new Spatial Value created.
        ///     
        /// <p>Usage notes: the ISpatialValueDouble object returned is a fundemental Spatial Value type.
        ///  When adding a new ISpatialValueDouble object to a Spatial Layer, no units of measure can be set. 
        ///  As such, use this type when you need special type of Spatial Value channel that is not supported 
        ///  by the current ISpatialValueXX set provided for users.
        ///  Note that when rounding errors are not a problem, arithmetic operations that require no units of measure
        ///  can be very successfully executed. </p>
        /// 
        /// 
        /// </summary>
        /// <returns>ISpatialValueDouble Value Object</returns>
        public ISpatialValueDouble AddSpatialValueDouble()
        {
            // The column name comes from the shared counter, formatted with the invariant culture
            // so the digits never vary with locale. For example, a counter at 3 gives "c3" and
            // advances to 4. The post-increment means each call consumes one number.
            IDataColumn iDataColumn = _dtTable.AddColumn(string.Format(CultureInfo.InvariantCulture.NumberFormat, "c{0}", _currentColumnIndex++), typeof (double));
            var spatialValueDouble = new SpatialValueDouble(this, iDataColumn);
            _spatialValues.Add(spatialValueDouble);
            return spatialValueDouble;
        }

        /// <summary>
        /// <c>AddSpatialvalueByteArray</c> Adds a Spatial Value Byte Array (ISpatialValueByteArray) to the Layer. <br/>
        /// 
        ///     Returns a valid referance to the new ISpatialValueByteArray Spatial Value created. 
        ///     
        /// <p>Usage notes: the ISpatialValueByteArray object returned is a fundemental Spatial Value type.
        ///  When adding a new ISpatialValueByteArray object to a Spatial Layer, no units of measure can be set. 
        ///  As such, use this type when you need special type of Spatial Value channel that is not supported 
        ///  by the current ISpatialValueXX set provided for users. 
        ///  Common uses of this type of object are images, binary data, serialized objects, etc.</p>
        /// 
        /// 
        /// </summary>
        /// <returns>ISpatialValueByteArray Value Object</returns>
        public ISpatialValueByteArray AddSpatialvalueByteArray()
        {
            // Uses the same shared counter as the other channel types, so a byte-array channel
            // never reuses a name given to any other channel.
            IDataColumn iDataColumn = _dtTable.AddColumn(string.Format(CultureInfo.InvariantCulture.NumberFormat, "c{0}", _currentColumnIndex++), typeof (byte[]));
            var spatialValueByteArray = new SpatialValueByteArray(this, iDataColumn);
            _spatialValues.Add(spatialValueByteArray);
            return spatialValueByteArray;
        }

        /// <summary>
        /// <c>AddSpatialValue</c> Adds a Spatial Value of a Number type (ISpatialValueNumber) to the Layer. <br/>
        /// 
        ///     Creates a new ISpatialValueNumber channel with units of measure specified by the 
        ///     uomSource and uomTarget parameters passed. A target unit of measure allows for 
        ///     conversion of measured values according to an RCD standard.<br/>
        /// 
        ///     Returns a valid reference to the new ISpatialValueNumber object created.
        ///     
        /// <p>Usage notes: Use this type of object is very commonly used to create Spatial Value objects
        ///   with numeric values that contain UOM properties.
        /// </p>
        /// 
        /// 
        /// </summary>
        /// <param name="uomSource">
        ///     A valid UnitOfMeasure object 
        /// </param>
        /// <param name="uomTarget">
        ///     A valid UnitOfMeasure object
        /// </param>
        /// <returns>
        ///     ISpatialValueNumber Value Object
        /// </returns>
        public ISpatialValueNumber AddSpatialValue(UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
        {
            if (null == uomSource)
            {
                throw new ArgumentNullException(SpatialTools.SourceUnitOfMeasure);
            }
            if (null == uomTarget)
            {
                throw new ArgumentNullException(SpatialTools.TargetUnitOfMeasure);
            }

            // Numeric channels with units store their values in the table as VariableNumber rather
            // than double.
            IDataColumn iDataColumn = _dtTable.AddColumn(string.Format(CultureInfo.InvariantCulture.NumberFormat, "c{0}", _currentColumnIndex++), typeof (VariableNumber));

            var spatialValueNumber = new SpatialValueNumber(this, iDataColumn, uomSource, uomTarget);
            _spatialValues.Add(spatialValueNumber);

            return spatialValueNumber;
        }

        /// <summary>
        ///     AddSpatialICValue Adds a Spatial Value of a Number type that resembles equipment controller 
        ///     memory data Spatial Value (ISpatialICValueNumber) to the Layer. <br/>
        /// 
        ///     Creates a new ISpatialICValueNumber channel with units of measure specified by the
        ///     uomSource and uomTarget parameters passed. A target unit of measure allows for
        ///     conversion of measured values according to an RCD standard.<br/>
        /// 
        ///     Returns a valid reference to the new ISpatialICValueNumber object created.
        /// </summary>
        /// <remarks>
        /// The ISpatialICValueNumber object returned is a special type of Spatial Value channel
        /// that resembles any equipment controller memory Spatial Value. These methods available
        /// in the ISpatialLayerSpatialValueCreator interface set is provided for the 
        /// convenient access to common Spatial Value types. These methods provide users
        /// the same functionality as Spatial Value returned by the SpatialICValueNumber(byte data), 
        /// SpatialICValueNumber(byte[] data), etc. methods.
        /// </remarks>
        /// <param name="uomSource">
        ///     A valid UnitOfMeasure object
        /// </param>
        /// <param name="uomTarget">
        ///     A valid UnitOfMeasure object
        /// </param>
        /// <returns>
        ///     ISpatialICValueNumber Value Object
        /// </returns>
        public ISpatialValueNumber AddSpatialICValue(UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
        {
            if (null == uomSource)
            {
                throw new ArgumentNullException(SpatialTools.SourceUnitOfMeasure);
            }
            if (null == uomTarget)
            {
                throw new ArgumentNullException(SpatialTools.TargetUnitOfMeasure);
            }

			// Unlike the table-backed channels, this channel gets no table column. It keeps its
			// values itself, which is why the ICSpatialValue loops drive its row and cursor state.
			var spatialICValueNumber = new SpatialICValueNumber(this, uomSource, uomTarget);
            _spatialValues.Add(spatialICValueNumber);

            return spatialICValueNumber;
        }

		/// <summary>
		/// <c>AddSpatialValueRepresentationNumber</c> Adds a Spatial Value of a Number type (ISpatialValueRepresentationNumber) to the Layer. <br/>
		/// 
		///     Creates a new ISpatialValueRepresentationNumber channel with units of measure specified by the 
		///     uomSource and uomTarget parameters passed. A target unit of measure allows for 
		///     conversion of measured values according to an RCD standard.<br />
		/// 
		///     Returns a valid reference to the new ISpatialValueRepresentationNumber object created.
		///     
		/// <p>Usage notes: Use this type of object is very commonly used to create Spatial Value objects
		///   with numeric values that contain UOM properties.
		/// </p>
		/// 
		/// 
		/// </summary>
		/// <returns>ISpatialValueRepresentationNumber Value Object</returns>
		public ISpatialValueRepresentationNumber AddSpatialValueRepresentationNumber(
			VariableRepresentation variableRepresentation, 
			UnitOfMeasure uomSource,
			UnitOfMeasure uomTarget)
		{
            if (null == uomSource)
            {
                throw new ArgumentNullException(SpatialTools.SourceUnitOfMeasure);
            }
            if (null == uomTarget)
            {
                throw new ArgumentNullException(SpatialTools.TargetUnitOfMeasure);
            }

			// This check runs after the two unit checks, so when several arguments are null the
			// reported parameter is the unit one.
			if (null == variableRepresentation)
			{
				throw new ArgumentNullException(SpatialTools.VariableRepresentation);
			}

			IDataColumn iDataColumn = _dtTable.AddColumn(string.Format(CultureInfo.InvariantCulture.NumberFormat, "c{0}", _currentColumnIndex++), typeof(VariableNumber));

			var spatialValueNumber = new SpatialValueVariableNumber(this, iDataColumn, variableRepresentation, 
				uomSource, uomTarget);
			_spatialValues.Add(spatialValueNumber);

			return spatialValueNumber;			
		}

        /// <summary>
        ///	AddSpatialICValueRepresentationNumber Adds a Spatial Value of a Number type that resembles a variable representation equipment controller memory Spatial Value (ISpatialICValueRepresentationNumber) to the Layer. <br/>
        /// 
        /// Creates a new ISpatialICValueRepresentationNumber channel with units of measure specified by the 
        /// uomSource and uomTarget parameters passed. A target unit of measure allows for 
        /// conversion of measured values according to an RCD standard.<br/>
        /// 
        /// Returns a valid reference to the ISpatialValueRepresentationNumber object created.
        ///     
        /// Usage notes: the ISpatialICValueRepresentationNumber object returned is a special type of Spatial 
        ///   Value channel that resembles any equipment controller memory Spatial Value. These methods available 
        ///   in the ISpatialLayerSpatialValueCreator interface set is provided for the convenient access to com
        ///   mon Spatial Value types. These methods provide users the same functionality as Spatial Value 
        ///   returned by the ISpatialICValueNumber(byte data), a ISpatialICValueNumber(byte[] data), etc. methods.
        /// </summary>
        /// <param name="variableRepresentation">ISpatialICValueRepresentationNumber channel representation</param>
        /// <param name="uomSource">A valid UnitOfMeasure object</param>
        /// <param name="uomTarget">A valid UnitOfMeasure object</param>
        /// <returns>ISpatialICValueRepresentationNumber Value Object</returns>
        public ISpatialValueRepresentationNumber AddSpatialICValueRepresentationNumber(
			VariableRepresentation variableRepresentation, 
			UnitOfMeasure uomSource,
			UnitOfMeasure uomTarget)
		{
            // The representation is checked first here, which is the reverse of
            // AddSpatialValueRepresentationNumber's order.
            if (null == variableRepresentation)
            {
                throw new ArgumentNullException(SpatialTools.VariableRepresentation);
            }
            if (null == uomSource)
            {
                throw new ArgumentNullException(SpatialTools.SourceUnitOfMeasure);
            }
            if (null == uomTarget)
            {
                throw new ArgumentNullException(SpatialTools.TargetUnitOfMeasure);
            }

			// No table column is created for this channel, and its data lives in the channel
			// object.
			var spatialICValueNumber = new SpatialICValueRepresentationNumber(this, variableRepresentation, uomSource, uomTarget);
			_spatialValues.Add(spatialICValueNumber);

			return spatialICValueNumber;						
		}

        /// <summary>
        ///	AddSpatialValueDefinedType Adds a Spatial Value of Type DefinedType (ISpatialValueDefinedType) to the Layer. <br/>
        /// 
        ///     Returns a valid reference to the new ISpatialValueDefinedType object created.
        ///     
        /// Usage notes: the ISpatialValueDefinedType object returned is a special type of Spatial Value channel 
        ///   with numeric values that contain UOM properties.
        /// </summary>
        /// <param name="definedRepresentation">A valid DefinedRepresentation representation object</param>
        /// <returns>ISpatialValueDefinedType Value Object</returns>
        public ISpatialValueDefinedType AddSpatialValueDefinedType(DefinedRepresentation definedRepresentation)
		{
			if (null == definedRepresentation)
			{
				throw new ArgumentNullException(SpatialTools.DefinedRepresentation);
			}

			// The column is typed DefinedTypeValue rather than VariableNumber.
			IDataColumn iDataColumn = _dtTable.AddColumn(string.Format(CultureInfo.InvariantCulture.NumberFormat, "c{0}", _currentColumnIndex++), typeof(DefinedTypeValue));

			var spatialValueDefinedType = new SpatialValueDefinedType(this, iDataColumn, definedRepresentation);
			_spatialValues.Add(spatialValueDefinedType);

			return spatialValueDefinedType;			
		}

        /// <summary>
        /// 	<c>AddSpatialICValueDefinedType</c> Adds a Spatial Value of Type DefinedType - ISpatialValueDefinedType to the Layer. <br/>
        /// 
        ///     Use this method to create a defined type that resembles an equipment controller memory Spatial Value.
        ///     
        /// 	<p>Usage notes: the ISpatialValueDefinedType object returned is a special type of Spatial Value channel 
        ///   with numeric values that contain UOM properties.
        /// </p>
        /// </summary>
        /// <param name="representation">The representation to create from</param>
        /// <returns>ISpatialValueDefinedType Value Object</returns>
        public ISpatialValueDefinedType AddSpatialICValueDefinedType(DefinedRepresentation representation)
		{
			if (null == representation)
			{
				throw new ArgumentNullException(SpatialTools.DefinedRepresentation);
			}

			// This is a channel with no table column, like the other IC channel types.
			var spatialICValueDefinedType = new SpatialICValueDefinedType(this, representation);
			_spatialValues.Add(spatialICValueDefinedType);

			return spatialICValueDefinedType;						
		}


        /// <summary>
        /// <c>AddSpatialValueInt32</c> Adds a Spatial Value of a Int32 type - ISpatialValueInt32) to the Layer. <br/>
        ///
        /// Returns a valid referance to the new ISpatialValueInt32 Spatial Value created. 
        ///     
        /// 	Usage notes: When adding a new ISpatialValueInt32 object to a Spatial Layer, no units of measure
        ///   can be set. As such, use this type when you need special type of Spatial Value channel that 
        ///   is not supported by the current ISpatialValueXX set provided for users. ISpatialValueInt32 
        ///   values are used in the identity type channels of the layer.
        ///   
        /// </summary>
        /// <returns>ISpatialValueInt32 Value Object</returns>
        public ISpatialValueInt32 AddSpatialValueInt32()
        {
            IDataColumn iDataColumn = _dtTable.AddColumn(string.Format(CultureInfo.InvariantCulture.NumberFormat, "c{0}", _currentColumnIndex++), typeof (Int32));

            var spatialValueInt32 = new SpatialValueInt32(this, iDataColumn);
            _spatialValues.Add(spatialValueInt32);

            return spatialValueInt32;
        }

        /// <summary>
        /// <c>AddSpatialValueByte</c> Adds a Spatial Value of a Byte type - ISpatialValueByte to the
        /// Layer. <br/>
        /// 
        ///     Returns a valid referance to the new ISpatialValueByte Spatial Value created. 
        ///     
        /// <p>
        ///     Usage notes: When adding a new ISpatialValueByte object to a Spatial Layer, no units of measure
        ///     can be set. As such, use this type when you need special type of Spatial Value channel that is not
        ///     supported by the current ISpatialValueXX set provided for users.
        ///     <b>Note:</b> this method is very similar to the AddSpatialValueInt32() method.
        /// </p>
        /// 
        ///     
        /// </summary>
        /// <returns>ISpatialValueByte Value Object</returns>
        public ISpatialValueByte AddSpatialValueByte()
        {
            // Although the channel is a byte channel, its column is typed int.
            IDataColumn iDataColumn = _dtTable.AddColumn(string.Format(CultureInfo.InvariantCulture.NumberFormat, "c{0}", _currentColumnIndex++), typeof (int));

            var spatialValueInt32 = new SpatialValueByte(this, iDataColumn);
            _spatialValues.Add(spatialValueInt32);

            return spatialValueInt32;
        }

        /// <summary>
        ///     <c>AddSpatialICValueInt32</c> Adds a Spatial Value of a type equipment controller memory Int32 - ISpatialICValueInt32 to the Layer.
        ///     <p><b>Note: </b> The ISpatialICValueInt32 object returned is a special type Int32 of Spatial Value channel that 
        ///        resembles any equipment controller memory Spatial Value. These methods available in the ISpatialLayerSpatialValueCreator is provided
        ///        for the convenient access to common Spatial Value types. These methods provide users the same functionality as Spatial Value 
        ///        returned by the ISpatialICValueNumber(byte data), ISpatialICValueNumber(byte[] data), etc. methods.
        ///     </p>
        /// </summary>
        /// <returns>ISpatialValueInt32 Value Object</returns>
        public ISpatialValueInt32 AddSpatialICValueInt32()
        {
            // This channel is created with no column and no units. It depends only on the cursor
            // notifications from this layer.
            var spatialICValueInt32 = new SpatialICValueInt32(this);
            _spatialValues.Add(spatialICValueInt32);

            return spatialICValueInt32;
        }

        /// <summary>
        ///     <c>AddSpatialValueBool</c> Creates and returns a new spatial value channel of data type boolean.
        ///     The returned object will be referenced by the current layer instance.
        ///     For example
        ///   
        ///     ISpatialShapeLayer spatialShapeLayer = someMethodReturningAShapeLayer();
        ///     ISpatialValueBool spatialValueBool = spatialShapeLayer.AddSpatialValueBool();
        /// </summary>
        /// <returns>new spatial value channel of data type boolean</returns>
        public ISpatialValueBool AddSpatialValueBool()
        {
            IDataColumn iDataColumn = _dtTable.AddColumn(string.Format(CultureInfo.InvariantCulture.NumberFormat, "c{0}", _currentColumnIndex++), typeof (bool));

            var boolValue = new SpatialValueBool(this, iDataColumn);
            _spatialValues.Add(boolValue);

            return boolValue;
        }

        #endregion

        #region IShapeIterator Interface members 

        /// <summary>
        ///     <c>ResetShapeCursor</c> Pre-position the iterator to point at the first Shape in the layer. This method can be used
        ///     to reset the shape iterator's position back to the first shape in the layer. New shape layers already have their
        ///     shape iterators positioned to point to the first shape.
        ///     
        /// <p>Usage notes: This method is used to reset the Shape cursor to the before the first shape, or pre-position the cursor 
        ///                  to enumerate Shape objects in the Layer. You should use this method for the main iteration control structure.
        ///         <ol>
        ///             <li> An iterator is at the pre-postition cursor by default when a shape layer is created.</li>
        ///             <li> The cursor increments to the first shape, and so on.</li>
        ///             <li> Normally the cursor does not have to be reset.</li>
        ///         </ol>
        /// </p>
        /// </summary>
        public void ResetShapeCursor()
        {
            // Clears both the index and the cached row, so CurrentRow is null until the next
            // MoveToNextShape.
            _currentRowIndex = -1;
            _currentRow = null;

            // reset each channel
            foreach (var spatialValue in _spatialValues)
            {
                // Every ICSpatialValue channel is reset together with the layer, so all cursors
                // stay on the same row.
                var sValue = spatialValue as ICSpatialValue;
                if (null != sValue)
                {
                    sValue.ResetRow();
                }
            }
        }

        /// <summary>
        ///     The shape iterator instance pointer will be pointed to the next shape it comes across. 
        /// </summary>
        /// <returns>true, if the shape iterator is not at the end of the layer; Otherwise, false.</returns>
        public bool MoveToNextShape()
        {
            // The index keeps growing on each call even after the end. Repeated calls past the end
            // still return false and still advance each channel.
            ++_currentRowIndex;
            if (_currentRowIndex < _dtTable.Rows.Count)
            {
                _currentRow = (IDataRow) _dtTable.Rows[_currentRowIndex];
            }
            else
                // post end cursor, or there are no rows
            {
                _currentRow = null;
            }

            // move the cursor for each channel
            foreach (var spatialValue in _spatialValues)
            {
                // Channels advance after the layer does, so they always track the layer's row
                // index whether or not a row exists there.
                var sValue = spatialValue as ICSpatialValue;
                if (null != sValue)
                {
                    sValue.MoveToNextRow();
                }
            }

            // Returns true only when the new index names an existing row. An empty layer returns
            // false on the first call.
            return _dtTable.Rows.Count > _currentRowIndex;
        }

        #endregion

        /// <summary>
        /// There are no bounds checks. Out-of-range indices surface as whatever the table's
        /// indexers throw.
        /// </summary>
        internal object GetValueAt(int row, int column)
        {
            return _dtTable.Rows[row][column];
        }
    }
}
