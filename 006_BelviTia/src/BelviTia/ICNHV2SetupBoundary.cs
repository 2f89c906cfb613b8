/*
 * Models a field boundary that holds both typed boundary polygons and plain spatial polygons, with
 * a factory method for each kind. Its datum is read through Datum and is produced by CreateDatum.
 */
namespace BelviTia
{
    public interface ICNHV2SetupBoundary
    {
        ICNHV2SetupBoundaryPolygonColl SetupBoundaryPolygonCollection
        {
	        get;
        }

        ICNHV2SpatialPolygonColl SpatialPolygonCollection
        {
	        get;
        }

        ICNHV2SpatialPolygon NewPolygon();
        ICNHV2SetupBoundaryPolygon NewSetupBoundaryPolygon(CNHV2PolygonType poly_type);

        [System.ComponentModel.Description("property Datum")]
        ICNHV2SetupDatum Datum
        {
	        get;
        }

        [System.ComponentModel.Description("property CreateDatum")]
        ICNHV2SetupDatum CreateDatum();
    }
}
