/*
 * Gives lazy, cached access to the files beside a .shp path: the geometry, the .dbf table and its
 * column header, the .prj projection text, the .cpg code page text and a metadata document. The
 * constructor derives each sibling path by swapping the extension and stores the injected readers.
 * Each property reads its source on first access, keeps the result in a field and returns that
 * field afterwards. Any reader failure is wrapped in an Exception with a file-specific message.
 * Reading Table pulls CpgFileContent first, so the .dbf reader receives the code page text, and
 * setters and AssignDatabase let callers replace cached values or the .dbf source.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import;
using Import = RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public class ShapeLayer : IShapeLayer
    {
        private readonly string _shapeFilePath;
        /// <summary>
        /// Not readonly because AssignDatabase can point the table at another .dbf file, together
        /// with _dbfReader.
        /// </summary>
        private string _dbfFilePath;
        private readonly string _prjFilePath;
        private readonly string _cpgFilePath;
        private readonly IShapefileReader _shapefileReader;
        private ShapeFile _shapeFile;
        private IDbfReader _dbfReader;
        private ITable _table;
        private readonly IMetaDataReader _metaDataReader;
        private string _metaDataContent;
        private readonly ITextFileReader _textFileReader;
        private string _esriProjectionString;
        private string _cpgFileContent;
        /// <summary>
        /// Header-only column list cached by TableMetaData when no full table has been loaded.
        /// </summary>
        private List<IColumnMetaData> _tableMetaData;
        /// <summary>
        /// Zero, the enum default, means the type has not been read from the header yet.
        /// </summary>
        private ShapeType _shapeType;

        /// <summary>
        /// Leaves every path and reader unset, so values are expected to come through the property
        /// setters rather than from disk.
        /// </summary>
        public ShapeLayer()
        {
        }

        public ShapeLayer(string shapeFilePath)
            : this(shapeFilePath, new ShapefileReader(), new DbfReader(), new TextFileReader(), new MetaDataReader())
        {
        }

        public ShapeLayer(string shapeFilePath, IShapefileReader shapefileReader, IDbfReader dbfReader, ITextFileReader textFileReader, IMetaDataReader metaDataReader)
        {
            _shapeFilePath = shapeFilePath;
            // Sibling paths share the .shp name, e.g. roads.shp gives roads.dbf, roads.prj and
            // roads.cpg; ChangeExtension appends the extension when the path has none.
            _dbfFilePath = Path.ChangeExtension(shapeFilePath, "dbf");
            _prjFilePath = Path.ChangeExtension(shapeFilePath, "prj");
            _cpgFilePath = Path.ChangeExtension(shapeFilePath, "cpg");
            _shapefileReader = shapefileReader;
            _dbfReader = dbfReader;
            _metaDataReader = metaDataReader;
            _textFileReader = textFileReader;
        }

        /// <summary>
        /// It gets the Table in .dbf file.
        /// If not initialized it reads the table from .dbf file and returns it.
        /// </summary>
        public ITable Table
        {
            get
            {
                if (_table == null)
                {
                    try
                    {
                        // Evaluating CpgFileContent here may read the .cpg file first, so a
                        // failure there surfaces as the cpg error wrapped inside this .dbf error.
                        _table = _dbfReader.Read(_dbfFilePath, CpgFileContent);
                        return _table;
                    }
                    catch (System.Exception ex)
                    {
                        // A failed read leaves _table null, so the next access tries the file
                        // again.
                        throw new System.Exception("Error on reading .dbf file", ex);
                    }
                }
                else
                    return _table;
            }
            // Assigning a table also changes what TableMetaData returns, since it prefers loaded
            // columns over the header.
            set { _table = value; }
        }

        /// <summary>
        /// It gets the Table MetaData in .dbf file.
        /// 1. If not initialized and Table is initialized, it gets the columns from Table, builds the MetaData and returns it.
        /// 2. If the Table is not initialized, it just reads the header record of the file and returns the column metadata from the DBF file.
        /// </summary>
        public List<IColumnMetaData> TableMetaData
        {
            get
            {
                if (_table != null)
                {
                    // Copies the loaded columns into a new list on every call, so adding or
                    // removing list items leaves the table alone; the column objects themselves
                    // are shared.
                    return new List<IColumnMetaData>(_table.Columns);
                }
                else
                {
                    try
                    {
                        // Only the header is read here, and the result is cached apart from Table.
                        return _tableMetaData ?? (_tableMetaData = _dbfReader.GetTableMetaData(_dbfFilePath));
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("Error on reading .dbf file header", ex);
                    }
                }
            }
        }

        public ShapeFile ShapeFile
        {
            get
            {
                if (_shapeFile == null)
                {
                    try
                    {
                        _shapeFile = _shapefileReader.Read(_shapeFilePath);
                        return _shapeFile;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("Error on reading .shp file", ex);
                    }
                }
                else
                    return _shapeFile;
            }
            set { _shapeFile = value; }
        }

        /// <summary>
        /// It gets the ShapeType of ShapeFile.
        /// If ShapeFile is not initialized, it just reads the header record of the file and returns the ShapeType from the Shp file.
        /// </summary>
        public ShapeType ShapeType
        {
            get
            {
                if (_shapeFile != null)
                {
                    return _shapeFile.Type;
                }
                else
                {
                    try
                    {
                        // Reads only the header when the geometry is not loaded; because 0 marks
                        // not yet read, a header type of 0 is read again on each call.
                        return _shapeType == 0 ? _shapeType = _shapefileReader.GetShapeType(_shapeFilePath) : _shapeType;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("Error on reading .shp file type", ex);
                    }
                }
            }
        }

        public string EsriProjectionString
        {
            get
            {
                if (_esriProjectionString == null)
                {
                    try
                    {
                        // With no text reader the value stays null, and a null result is read
                        // again on the next access.
                        _esriProjectionString = _textFileReader?.Read(_prjFilePath);
                        return _esriProjectionString;
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("Error on reading .prj file", ex);
                    }
                }
                else
                    return _esriProjectionString;
            }
            set { _esriProjectionString = value; }
        }

        public string MetaDataContent
        {
            get
            {
                if (_metaDataContent == null)
                {
                    try
                    {
                        // The metadata reader is handed the .shp path itself rather than a derived
                        // sibling path.
                        _metaDataContent = _metaDataReader?.Read(_shapeFilePath);
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("Error on reading metaData file", ex);
                    }
                }
                return _metaDataContent;
            }
            set { _metaDataContent = value; }
        }

        public string CpgFileContent
        {
            get
            {
                if (_cpgFileContent == null)
                {
                    try
                    {
                        // Table passes this content to the .dbf reader; a null result is retried
                        // on the next access, as with the projection text.
                        _cpgFileContent = _textFileReader?.Read(_cpgFilePath);
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("Error on reading cpg file", ex);
                    }
                }

                return _cpgFileContent;
            }
            set { _cpgFileContent = value; }
        }

        public IColumnCollection GetColumns()
        {
            try
            {
                // Reads the column definitions from disk on every call; nothing is cached and the
                // loaded Table is not consulted.
                return _dbfReader.ReadColumns(_dbfFilePath);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Error on reading .dbf file", ex);
            }
        }

        public void AssignDatabase(string dbfFilePath, IDbfReader dbfReader)
        {
            // Only affects later reads: an already cached table or header metadata is kept and
            // still returned.
            _dbfFilePath = dbfFilePath;
            _dbfReader = dbfReader;
        }
    }
}
