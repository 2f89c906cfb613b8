/*
 * Defines an exception that carries the ShapeModel it concerns, set once through its constructor.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO
{
    public class InvalidShapeException : Exception
    {
        public Models.ShapeModel Shape { get; private set; }

        public InvalidShapeException(Models.ShapeModel shape)
        {
            Shape = shape;
        }
    }
}
