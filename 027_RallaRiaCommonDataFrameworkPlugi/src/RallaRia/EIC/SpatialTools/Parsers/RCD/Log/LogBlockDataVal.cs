/*
 * Pairs a value of type T with an optional double, where NaN marks the double as absent, plus a
 * null flag that only the internal constructor sets; ToString shows the value of type T.
 */
namespace RallaRia.EIC.SpatialTools.Parsers.RCD.Log
{
  public class LogBlockDataVal<T>
  {
    private T _data;
    private bool _isNull;
    private double _internalData;

    public LogBlockDataVal(T data, double internalData)
    {
      _data = data;
      _internalData = internalData;
    }

    public LogBlockDataVal(T data)
      : this(data, double.NaN)
    {
    }

    internal LogBlockDataVal(T nullData, bool isNull) : this(nullData) { _isNull = isNull; }

    public T Data {get{return _data;}}
    public double InternalData{get{return _internalData;}}

    public bool InternalDataExists{get{return !double.IsNaN(_internalData);}}
    public bool IsNull {get{return _isNull;}}

    public override string ToString() 
    {
      return _data.ToString();
    }
  }
}
