/*
 * Reads geometries and their attribute rows from a shapefile set that shares one base path: the
 * main file of shape records, the .shx index, an optional .dbf table and an optional .prj
 * projection. The constructor opens the index and the main file and reads the index header for the
 * record count, shape type and overall extent. GetGeometriesInBox visits each record by number,
 * finds its byte offset in the index, seeks to it in the main file and decodes the shape, dropping
 * shapes outside the box. Close must be called to release both readers and the table.
 */
using System;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS
{
 public class ShapeFile
 {
  ShapeFileShapeType _shapeType;
  string _filename;
  GisExtent _extent;
  DbaseFile _dbaseFile;

  FileStream _indexStream;
  BinaryReader _indexBinaryReader;
  FileStream _shapeStream;
  BinaryReader _shapeBinaryReader;

  PRJImporter _projectionFileReader;
  int _shapeCount;

  public ShapeFile(string fileName, bool checkDbf)
  {
   _filename = fileName;
   if (!FileSystem.Current.FileExists(fileName))
    throw new FileNotFoundException(string.Format(SpatialTools.File, fileName));

   string dbaseFileName = Path.ChangeExtension(_filename, ".dbf");
   // A missing .dbf is an error only when checkDbf is set, whereas a missing .shx always throws.
   if (FileSystem.Current.FileExists(dbaseFileName))
    _dbaseFile = new DbaseFile(dbaseFileName);
   else
    if (checkDbf)
     throw new FileNotFoundException(string.Format(SpatialTools.File, dbaseFileName));

   string shapeIndexFileName = Path.ChangeExtension(_filename, ".shx");
   if (!FileSystem.Current.FileExists(shapeIndexFileName))
    throw new FileNotFoundException(string.Format(SpatialTools.File, shapeIndexFileName));

   _indexStream = new FileStream(Path.ChangeExtension(_filename, ".shx"), FileMode.Open, FileAccess.Read);
   _indexBinaryReader = new BinaryReader(_indexStream, System.Text.Encoding.Unicode);

   _shapeStream = new FileStream(_filename, FileMode.Open, FileAccess.Read);
   _shapeBinaryReader = new BinaryReader(_shapeStream);

   ReadIndexFileHeader();

   // ChangeExtension keeps the directory part of the shape file path.
   var projectionFile = Path.ChangeExtension(_filename, ".prj");
   if (FileSystem.Current.FileExists(projectionFile))
    _projectionFileReader = new PRJImporter(projectionFile);
  }

  public void Close()
  {
   // Closing each reader also closes its underlying file stream.
   _shapeBinaryReader.Close();
   _indexBinaryReader.Close();
   if (_dbaseFile != null)
    _dbaseFile.Close();
  }

  public GeometryObjects GetAllGeometries()
  {
   return GetGeometriesInBox(null);
  }

  public GeometryObjects GetGeometriesInBox(GisExtent? extent)
  {
   var geometryObjectList = new GeometryObjects();

   for (uint i = 0; i < _shapeCount; i++)
   {
    var geometryObject = ReadGeometry(i, extent);

    if (geometryObject != null)
    {
     if (_dbaseFile != null)
     {
      // The attribute row is fetched with the record number, so rows stay matched to records even
      // when null, filtered or part-less shapes are left out of the list.
      var dataRow = _dbaseFile.GetDataRow(i);
      geometryObject.AttributeValues = dataRow;
     }

     geometryObjectList.Add(geometryObject);
    }
   }
   return geometryObjectList;
  }

  public PRJImporter ProjectionFile
  {
   get
   {
    return _projectionFileReader;
   }
  }

  public DbaseFile DBaseFile
  {
   get
   {
    return _dbaseFile;
   }
  }

  private void ReadIndexFileHeader()
  {
   // The file code and file length are stored big-endian, while the shape type and extent further
   // on are little-endian and read directly.
   if (ChangeByteOrder(_indexBinaryReader.ReadInt32()) != 9994)
    throw new Exception("Invalid index file code");
   _indexBinaryReader.BaseStream.Seek(24, SeekOrigin.Begin);

   int fileLength = ChangeByteOrder(_indexBinaryReader.ReadInt32());
   // The length counts 16-bit words and includes the 100-byte header, with 8 bytes per index
   // record: 90 words is 180 bytes, so (180 - 100) / 8 gives 10 records.
   _shapeCount = (2 * fileLength - 100) / 8;

   _indexBinaryReader.BaseStream.Seek(32, SeekOrigin.Begin);
   _shapeType = (ShapeFileShapeType)_indexBinaryReader.ReadInt32();
   _indexBinaryReader.BaseStream.Seek(36, SeekOrigin.Begin);
   _extent = new GisExtent
   {
    XMin = _indexBinaryReader.ReadDouble(),
    YMin = _indexBinaryReader.ReadDouble(),
    XMax = _indexBinaryReader.ReadDouble(),
    YMax = _indexBinaryReader.ReadDouble()
   };
  }

  private GeometryObject ReadGeometry(uint oid, GisExtent? selectionRectangle)
  {
   var tempGisExtent = new GisExtent();
   // Records are located through the index rather than read in sequence, so bytes a case leaves
   // unread, such as the Z and M values of the Z and M variants, do not disturb the next record.
   int offset = GetShapeDataPosition(oid) + 8; // skip record number and content length.
   if (_shapeBinaryReader.BaseStream.Position != offset)
   {
    try
    {
     _shapeBinaryReader.BaseStream.Seek(offset, SeekOrigin.Begin);
    }
    catch (ArgumentException ae)
    {
     throw new Exceptions.InvalidInputFile(ae);
    }
   }

   var shapeType = (ShapeFileShapeType)_shapeBinaryReader.ReadInt32();

   switch (shapeType)
   {
    case ShapeFileShapeType.Null:
     return null;
    case ShapeFileShapeType.Point:
    case ShapeFileShapeType.PointZ:
    case ShapeFileShapeType.PointM:
     var point = new MyPoint(_shapeBinaryReader.ReadDouble(), _shapeBinaryReader.ReadDouble());

     if (point.IsInside(selectionRectangle))
      return point;
     return null;
    case ShapeFileShapeType.Multipoint:
    case ShapeFileShapeType.MultiPointZ:
    case ShapeFileShapeType.MultiPointM:
     var multipoint = new MyMultiPoint();

     tempGisExtent.XMin = _shapeBinaryReader.ReadDouble();
     tempGisExtent.YMin = _shapeBinaryReader.ReadDouble();
     tempGisExtent.XMax = _shapeBinaryReader.ReadDouble();
     tempGisExtent.YMax = _shapeBinaryReader.ReadDouble();

     // The record's own box is read first, so a shape outside the selection is rejected before any
     // points are read.
     if (selectionRectangle != null)
     {
      if (!tempGisExtent.Intersects(selectionRectangle))
       return null;
     }

     multipoint.BoundingBox = tempGisExtent;
     int numPoints = _shapeBinaryReader.ReadInt32();
     // Each point is two doubles, or 16 bytes, so a negative count, or one needing more bytes than
     // remain in the file, is rejected before the loop.
     if (!FitsInShapeStream(numPoints, 16))
      throw new Exceptions.InvalidInputFile();
     for (int i = 0; i < numPoints; i++)
      multipoint.Points.Add(new MyPoint(_shapeBinaryReader.ReadDouble(), _shapeBinaryReader.ReadDouble()));
     return multipoint;

    case ShapeFileShapeType.PolyLine:
    case ShapeFileShapeType.PolyLineZ:
    case ShapeFileShapeType.PolyLineM:
     var polyLine = new MyPolyLine();

     tempGisExtent.XMin = _shapeBinaryReader.ReadDouble();
     tempGisExtent.YMin = _shapeBinaryReader.ReadDouble();
     tempGisExtent.XMax = _shapeBinaryReader.ReadDouble();
     tempGisExtent.YMax = _shapeBinaryReader.ReadDouble();

     if (selectionRectangle != null)
     {
      if (!tempGisExtent.Intersects(selectionRectangle))
       return null;
     }

     polyLine.BoundingBox = tempGisExtent;
     int numParts = _shapeBinaryReader.ReadInt32();
     if (numParts == 0)
      // really, this should be never happen, but there exists invalid shape file!
      return null;
     int numPoints2 = _shapeBinaryReader.ReadInt32();
     if (!FitsInShapeStream(numParts, 4) || !FitsInShapeStream(numPoints2, 16))
      throw new Exceptions.InvalidInputFile();
     // The parts array holds the start index of each part, and the total point count is added as a
     // final entry so that each part ends where the next begins: starts 0 and 3 with 5 points give
     // parts of points 0 to 2 and 3 to 4.
     var parts = new int[numParts + 1];
     for (int i = 0; i < numParts; i++)
      parts[i] = _shapeBinaryReader.ReadInt32();
     parts[numParts] = numPoints2;
     for (int i = 0; i < numParts; i++)
     {
      var line = new MyLineString();
      for (int j = parts[i]; j < parts[i + 1]; j++)
       line.Vertices.Add(new MyPoint(_shapeBinaryReader.ReadDouble(), _shapeBinaryReader.ReadDouble()));
      polyLine.Lines.Add(line);
     }
     return polyLine;
    case ShapeFileShapeType.Polygon:
    case ShapeFileShapeType.PolygonZ:
    case ShapeFileShapeType.PolygonM:
     var polygon = new MyPolygon();

     tempGisExtent.XMin = _shapeBinaryReader.ReadDouble();
     tempGisExtent.YMin = _shapeBinaryReader.ReadDouble();
     tempGisExtent.XMax = _shapeBinaryReader.ReadDouble();
     tempGisExtent.YMax = _shapeBinaryReader.ReadDouble();

     if (selectionRectangle != null)
     {
      if (!tempGisExtent.Intersects(selectionRectangle))
       return null;
     }

     polygon.BoundingBox = tempGisExtent;
     int numParts2 = _shapeBinaryReader.ReadInt32();
     if (numParts2 == 0)
      // really, this should be never happen, but there exists invalid shape file!
      return null;
     int numPoints3 = _shapeBinaryReader.ReadInt32();
     if (!FitsInShapeStream(numParts2, 4) || !FitsInShapeStream(numPoints3, 16))
      throw new Exceptions.InvalidInputFile();
     var parts2 = new int[numParts2 + 1];
     for (int i = 0; i < numParts2; i++)
      parts2[i] = _shapeBinaryReader.ReadInt32();
     parts2[numParts2] = numPoints3;
     for (int i = 0; i < numParts2; i++)
     {
      var poly = new MyRing();
      for (int j = parts2[i]; j < parts2[i + 1]; j++)
      {
       try
       {
        poly.Vertices.Add(new MyPoint(_shapeBinaryReader.ReadDouble(), _shapeBinaryReader.ReadDouble()));
       }
       catch (EndOfStreamException eEos)
       {
        throw new Exceptions.InvalidInputFile(eEos);
       }
      }
      // Empty rings are dropped; rings that are not counter-clockwise become exteriors, and
      // counter-clockwise ones become holes.
      if (poly.Vertices.Count != 0)
      {
       if (!poly.IsCounterClockWise())
        polygon.Exteriors.Add(poly);
       else
        polygon.Interiors.Add(poly);
      }
     }
     return polygon;
    default:
     throw new Exceptions.InvalidInputFile();
   }
  }

  private int GetShapeDataPosition(uint shapeIndex)
  {
   // Index records start after the 100-byte header and are 8 bytes each, the first four holding
   // the record's offset in 16-bit words, big-endian: record 0 is read at byte 100, and an offset
   // of 50 words becomes byte 100 of the main file.
   uint offset = 100 + (shapeIndex * 8);
   if (_indexBinaryReader.BaseStream.Position != offset)
   {
    try
    {
     _indexBinaryReader.BaseStream.Seek(offset, SeekOrigin.Begin);
    }
    catch (ArgumentException ae)
    {
     throw new Exceptions.InvalidInputFile(ae);
    }
   }
   return ChangeByteOrder(_indexBinaryReader.ReadInt32()) * 2;
  }

  private bool FitsInShapeStream(int count, int bytesPerItem)
  {
   // Counts come from the file, so a negative or oversized value is refused here before it can
   // size a loop.
   if (count < 0)
    return false;
   long remaining = _shapeBinaryReader.BaseStream.Length - _shapeBinaryReader.BaseStream.Position;
   return (long)count * bytesPerItem <= remaining;
  }

  /// <summary>
  /// Reverses the four bytes of the integer, which turns a big-endian field into its value on a
  /// little-endian machine: the file code bytes 00 00 27 0A give 9994.
  /// </summary>
  private static int ChangeByteOrder(int i)
  {
   byte[] byte_array = BitConverter.GetBytes(i);
   Array.Reverse(byte_array, 0, byte_array.Length);
   return BitConverter.ToInt32(byte_array, 0);
  }
 }
}
