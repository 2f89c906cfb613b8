/*
 * Presents a bitmap as a grid of cells and reads their colours straight from locked pixel memory.
 * A bitmap with more than 1048576 pixels is first shrunk with bicubic resampling. LockBitMap must
 * run before GetColor or GetRcdColorIndex, because it sets the base pointer and padded row width
 * they use, and UnlockBitMap ends that window. GetRcdColorIndex passes each pixel's red, green and
 * blue to the supplied delegate and returns the byte it gives back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.InteropServices;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS
{
 public class ImageRasterLayer
 {
  int _cellWidth;
  int _cellHeight;

  const long _maximumNumberOfCells = 1048576; // must be divisible by 4, see private methods GetNewsize()
  Bitmap _referenceBitMap;

  unsafe byte* pBaseInput;
  BitmapData bitMapDataInput;
  int widthInput;
  RcdColorIndexRetriever _rcdColorIndexRetriever;

  public ImageRasterLayer(Bitmap transformedBitMap, RcdColorIndexRetriever rcdColorIndexRetriever)
  {
   _rcdColorIndexRetriever = rcdColorIndexRetriever;

   int currentWidth = transformedBitMap.Width;
   int currentHeight = transformedBitMap.Height;
   // Below the limit the caller's bitmap itself is kept, so locking later locks that same object;
   // above it, a new bitmap of the reduced size is drawn from the original.
   if (currentHeight * currentWidth > _maximumNumberOfCells)
   {
    //Size is too big for memory to handle. Resize before processing.
    var newSize = GetNewSize(currentHeight, currentWidth);
    _cellWidth = newSize.Width;
    _cellHeight = newSize.Height;

    _referenceBitMap = new Bitmap(newSize.Width, newSize.Height);
    var graphic = Graphics.FromImage(_referenceBitMap); 
    graphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
    graphic.DrawImage(transformedBitMap, 0, 0, _cellWidth, _cellHeight);
    graphic.Dispose();
   }
   else
   {
    _referenceBitMap = transformedBitMap;
    _cellWidth = currentWidth;
    _cellHeight = currentHeight;
   }
  }

  public int CellColumnCount
  {
   get
   {
    return _cellWidth;
   }
  }

  public int CellRowCount
  {
   get
   {
    return _cellHeight;
   }
  }

  /// <summary>
  /// Column and row must lie inside the locked bitmap. The offset is row times the padded row width
  /// plus three bytes per column, and the colour is returned fully opaque.
  /// </summary>
  public unsafe Color GetColor(int column, int row)
  {
   var pos = pBaseInput + (row * widthInput) + (column * Marshal.SizeOf(typeof(PixelData)));
   return Color.FromArgb(((PixelData*)pos)->Red, ((PixelData*)pos)->Green, ((PixelData*)pos)->Blue);
  }

  public unsafe byte GetRcdColorIndex(int column, int row)
  {
   var pos = pBaseInput + (row * widthInput) + (column * Marshal.SizeOf(typeof(PixelData)));
   return _rcdColorIndexRetriever(((PixelData*)pos)->Red, ((PixelData*)pos)->Green, ((PixelData*)pos)->Blue);
  }

  public unsafe void LockBitMap()
  {
   var unit = GraphicsUnit.Pixel;
   var bounds = _referenceBitMap.GetBounds(ref unit);
   var boundsRect = new Rectangle((int)bounds.X, (int)bounds.Y, (int)bounds.Width, (int)bounds.Height);
   bitMapDataInput = _referenceBitMap.LockBits(boundsRect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
   pBaseInput = (byte*)bitMapDataInput.Scan0.ToPointer();

   // Rows of 24-bit pixel memory are padded to a multiple of four bytes, so a 10-pixel row is 30
   // bytes, rounded up to 32.
   widthInput = (int)bounds.Width * Marshal.SizeOf(typeof(PixelData));
   if (widthInput % 4 != 0) widthInput = 4 * (widthInput / 4 + 1);//Source: http://www.dotnet247.com/247reference/msgs/13/66933.aspx
  }

  public unsafe void UnlockBitMap()
  {
   _referenceBitMap.UnlockBits(bitMapDataInput);
   pBaseInput = null;
  }

  private static Size GetNewSize(int currentHeight, int currentWidth)
  {
   int newWidth;
   int newHeight;
   // Scaling both sides by the square root of the cell ratio keeps the aspect ratio: 2000 by 1000
   // gives a scale near 0.724, so 1448 by 724, which is 1048352 cells.
   var scale = Math.Sqrt(_maximumNumberOfCells / ((double)currentHeight * currentWidth));
   newWidth = Convert.ToInt32(currentWidth * scale, CultureInfo.InvariantCulture.NumberFormat);
   newHeight = Convert.ToInt32(currentHeight * scale, CultureInfo.InvariantCulture.NumberFormat);

   if (newWidth * newHeight > _maximumNumberOfCells)
   {
    //Conversions are rounded up. If future tests give black results that are not program errors, remove some pixels by rounding down.
    decimal wid = Convert.ToDecimal(currentWidth * scale, CultureInfo.InvariantCulture.NumberFormat);
    decimal hei = Convert.ToDecimal(currentHeight * scale, CultureInfo.InvariantCulture.NumberFormat);
    newWidth = Convert.ToInt16(Decimal.Floor(wid));
    newHeight = Convert.ToInt16(Decimal.Floor(hei));
   }

   // A width that is not a multiple of four drops to the multiple of four below the next lower
   // one, so 1450 becomes 1444.
   if (newWidth % 4 != 0) newWidth = 4 * (newWidth / 4 - 1); //Set beginning of scan(within the memory) of image divisible by 4.

   return new Size(newWidth, newHeight);
  }

  /// <summary>
  /// The field order matches the blue, green, red byte order of 24-bit pixel memory, so a pointer
  /// cast reads one pixel of three bytes.
  /// </summary>
  private struct PixelData
  {
   public readonly byte Blue;
   public readonly byte Green;
   public readonly byte Red;

   private PixelData(byte blue, byte green, byte red)
   {
    Blue = blue;
    Red = red;
    Green = green;
   }
  }
 }
}
