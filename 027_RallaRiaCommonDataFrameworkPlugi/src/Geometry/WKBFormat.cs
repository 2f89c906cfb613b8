/*
 * Serialises a geometry to Well-Known Binary bytes: a byte-order byte and a 4-byte type code, then
 * counts as 4-byte integers and coordinates as 8-byte doubles, all little-endian as BinaryWriter
 * writes them. WriteGeometryObject chooses a writer by runtime type, and each private Write method
 * adds its body through the shared _writer. Each call replaces _writer and _baseStream, so
 * overlapping calls on one instance would write into the same stream.
 */
using System;
using System.IO;
using System.Text;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    public class WKBFormat
    {
        private BinaryWriter _writer;
        private MemoryStream _baseStream;

        #region ExportImportMethods
        public byte[] WriteGeometryObject(GeometryObject geometry)
        {
            _baseStream = new MemoryStream();
            _writer = new BinaryWriter(_baseStream, Encoding.ASCII);
            // In WKB, byte order 1 marks little-endian, which matches what BinaryWriter writes.
            _writer.Write((byte)1);
            // Subclasses are tested before their base classes because is also matches the base
            // type. Otherwise a MyPointZ would be written as a plain point and a MyMultiPointZ as
            // a plain multipoint.
            if (geometry is MyPointZ)
            {
                WritePointZ(geometry as MyPointZ);
            }
            else if (geometry is MyPoint)
            {
                WritePoint(geometry as MyPoint);
            }
            else if (geometry is MyMultiPointZ)
            {
                WriteMultiPointZ(geometry as MyMultiPointZ);
            }
            else if (geometry is MyMultiPoint)
            {
                WriteMultiPoint(geometry as MyMultiPoint);
            }
            else if (geometry is MyPolyLine)
            {
                WritePolyLine(geometry as MyPolyLine);
            }
            else if (geometry is MyPolygon)
            {
                WritePolygon(geometry as MyPolygon);
            }
            else if (geometry is MyRing)
            {
                WriteRing(geometry as MyRing);
            }
            else if (geometry is MyLineString)
            {
                WriteLineString(geometry as MyLineString);
            }
            else
            {
                // Reached by any other GeometryObject, such as a GeometryObjects collection or a
                // MyLine.
                throw new Exception("unknown geometry type.");
            }
            // GetBuffer returns the whole internal buffer, which can be longer than the data, so
            // only Length bytes are copied. The copy is made before the writer closes the stream.
            byte[] returnedValue = new byte[_baseStream.Length];
            Array.Copy(_baseStream.GetBuffer(), returnedValue, returnedValue.Length);
            _writer.Close();
            return returnedValue;
        }

        private void WriteLineString(MyLineString myLineString)
        {
            _writer.Write(2);
            _writer.Write(myLineString.Vertices.Count);
            foreach (MyPoint child in myLineString.Vertices)
            {
                _writer.Write(child.X);
                _writer.Write(child.Y);
            }
        }

        private void WriteRing(MyRing myRing)
        {
            // A ring on its own is written as a line string (type code 2), followed directly by
            // a count of points.
            _writer.Write(2);
            _writer.Write(myRing.Vertices.Count);
            foreach (MyPoint child in myRing.Vertices)
            {
                _writer.Write(child.X);
                _writer.Write(child.Y);
            }
        }

        /// <summary>
        /// Exterior rings are written before interior rings. Each ring is written as its own point
        /// count followed by X,Y pairs, with no per-ring header.
        /// </summary>
        private void WritePolygon(MyPolygon myPolygon)
        {
            _writer.Write(3);
            // One count covers both ring lists, and the bytes carry no marker of where the
            // exteriors end.
            int numRings = myPolygon.Exteriors.Count + myPolygon.Interiors.Count;
            _writer.Write(numRings);
            for (int ringIndex = 0; ringIndex < myPolygon.Exteriors.Count; ringIndex++)
            {
                int ringSize = myPolygon.Exteriors[ringIndex].Vertices.Count;
                _writer.Write(ringSize);
                foreach (MyPoint child in myPolygon.Exteriors[ringIndex].Vertices)
                {
                    _writer.Write(child.X);
                    _writer.Write(child.Y);
                }
            }
            for (int ringIndex = 0; ringIndex < myPolygon.Interiors.Count; ringIndex++)
            {
                int ringSize = myPolygon.Interiors[ringIndex].Vertices.Count;
                _writer.Write(ringSize);
                foreach (MyPoint child in myPolygon.Interiors[ringIndex].Vertices)
                {
                    _writer.Write(child.X);
                    _writer.Write(child.Y);
                }
            }
        }

        private void WritePolyLine(MyPolyLine myPolyLine)
        {
            // Type code 5 is written here. Each child line string gets its own byte-order and
            // type header, followed by its count of points.
            _writer.Write(5);
            _writer.Write(myPolyLine.Lines.Count);
            foreach (MyLineString child in myPolyLine.Lines)
            {
                _writer.Write((byte)1);
                _writer.Write(2);
                _writer.Write(child.Vertices.Count);
                foreach (MyPoint grandChild in child.Vertices)
                {
                    _writer.Write(grandChild.X);
                    _writer.Write(grandChild.Y);
                }
            }
        }

        /// <summary>
        /// Points are written as bare X,Y pairs after the count, without the per-element header
        /// that WritePolyLine gives each line.
        /// </summary>
        private void WriteMultiPoint(MyMultiPoint myMultiPoint)
        {
            _writer.Write(4);
            _writer.Write(myMultiPoint.Points.Count);
            foreach (MyPoint child in myMultiPoint.Points)
            {
                _writer.Write(child.X);
                _writer.Write(child.Y);
            }
        }

        /// <summary>
        /// The foreach casts each element to MyPointZ, so a plain MyPoint in the list throws
        /// InvalidCastException.
        /// </summary>
        private void WriteMultiPointZ(MyMultiPointZ myMultiPoint)
        {
            _writer.Write(11);
            _writer.Write(myMultiPoint.Points.Count);
            foreach (MyPointZ child in myMultiPoint.Points)
            {
                _writer.Write(child.X);
                _writer.Write(child.Y);
                _writer.Write(child.Z);
            }
        }

        private void WritePoint(MyPoint point)
        {
            _writer.Write(1);
            _writer.Write(point.X);
            _writer.Write(point.Y);
        }

        private void WritePointZ(MyPointZ point)
        {
            _writer.Write(10);
            _writer.Write(point.X);
            _writer.Write(point.Y);
            _writer.Write(point.Z);
        }
        #endregion
    }
}
