/*
 * Holds setup obstacles over the obstacle collection native given to SetFactory, matching existing
 * obstacles by name only.
 */
using System;
using System.Collections;
using BelviTia;

internal class SetupObstacleCollection : DataCollectionBase<ICNHV2SetupObstacle>, ICNHV2SetupObstacleColl, IEnumerable
{
	protected ObstacleCollectionNative Factory;

	public void SetFactory(ObstacleCollectionNative factory)
	{
		Factory = factory;
	}

	public bool IsNameInColl(string Name, ref ICNHV2SetupObstacle Obstacle)
	{
		bool result = false;
		for (int i = 0; i < lo.Count && !result; i++)
		{
			string a = lo[i].Name;
			if (Name == a)
			{
				Obstacle = lo[i];
				result = true;
			}
		}
		return result;
	}

	public void AddObstacle(ICNHV2Obstacle Ob, out ICNHV2SetupObstacle ppSG)
	{
		if (Factory == null)
		{
			throw new NullReferenceException();
		}
		SetupObstacle setupObstacle = new SetupObstacle();
		// Ob must be an ObstacleSource. A duplicate of its native record is what gets added to the
		// factory and wrapped.
		ObstacleNative obstacle = (ObstacleNative)((ObstacleSource)Ob).c().Duplicate();
		Factory.AddRecord(obstacle, true);
		// No parent field is set here, so Datum and CreateDatum throw until the caller calls
		// SetParentField, as MergeObstacles does.
		setupObstacle.BindNative(obstacle);
		ppSG = setupObstacle;
		lo.Add(setupObstacle);
	}

	public ICNHV2SetupObstacle NewSetupObstacle(CNHV2PolygonType Type)
	{
		// Without a factory this returns null, where AddObstacle throws.
		if (Factory == null)
		{
			return null;
		}
		SetupObstacle setupObstacle = new SetupObstacle();
		ObstacleNative obstacle = Factory.b();
		// The h flag is set for every polygon type except polyline.
		obstacle.h(Type != CNHV2PolygonType.CNHV2PolygonTypePolyline);
		setupObstacle.BindNative(obstacle);
		lo.Add(setupObstacle);
		return setupObstacle;
	}
}
