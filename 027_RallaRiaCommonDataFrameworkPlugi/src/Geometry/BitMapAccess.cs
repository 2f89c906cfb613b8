/*
 * Gives read-only access to a bitmap's pixels as 24-bit blue, green, red triples through a raw
 * pointer, valid only between LockBitMap and UnLockBitMap. Width and height are captured at
 * construction, and IsPointInBitMap applies the same bounds test that makes GetValue throw an
 * ArgumentException.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
 public class BitMapAccess
 {
  Bitmap _inputBitMap;

  unsafe byte* pBaseInput;
  BitmapData bitMapDataInput;
  int widthInput;
  int _width;
  int _height;
  public BitMapAccess(Bitmap inputBitmap)
  {
   _inputBitMap = inputBitmap;
   _width = _inputBitMap.Width;
   _height = _inputBitMap.Height;
  }

  public bool IsPointInBitMap(int column, int row)
  {
   bool inBitMap = true;
   if (row >= _height || column >= _width || row < 0 || column < 0)
   {
    inBitMap = false;
   }
   return inBitMap;
  }

  public unsafe PixelData GetValue(int column, int row)
  {
   if (row >= _height || column >= _width || row < 0 || column < 0) { throw new ArgumentException(SpatialTools.InvalidCell); }

   var pos = pBaseInput + (row * widthInput) + (column * 3); //each pixelData has size of 3;
   return new PixelData
   {
    Blue = ((PixelData*)pos)->Blue,
    Green = ((PixelData*)pos)->Green,
    Red = ((PixelData*)pos)->Red
   };
  }

  public unsafe void LockBitMap()
  {
   var boundsRect = new Rectangle(0, 0, _width, _height);
   bitMapDataInput = _inputBitMap.LockBits(boundsRect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
   pBaseInput = (byte*)bitMapDataInput.Scan0;
   // Stride is the padded byte length of one row as reported by the lock, so row offsets stay
   // correct whatever the width.
   widthInput = bitMapDataInput.Stride;
  }

  public unsafe void UnLockBitMap()
  {
   _inputBitMap.UnlockBits(bitMapDataInput);
   pBaseInput = null;
  }

  public int Height
  {
   get
   {
    return _height;
   }
  }
 }
}
