/*
 * Tests for Map that check how agents and objects occupy cells, how objects wear out under agents,
 * and how Generate fills the board. Each test builds a small square map of a given side and checks
 * rules directly. Invalid placements and moves are expected to throw exactly Exception, since
 * Assert.Throws does not accept subclasses. Cells off the map, occupied cells, and cells with an
 * obstacle are rejected. Objects other than obstacles stay passable.
 */
using System;
using System.Drawing;
using System.Linq;
using Xunit;

namespace ALife.Tests
{
	public class MapTests
	{
		static Agent NewAgent()
		{
			return new Agent( 1, 1, 1, 1.0f, 1 );
		}

		[Fact]
		public void AgentsBlockTheirCellsAndFreeThemWhenTheyMove()
		{
			Map map = new Map( 3 );
			Agent a = NewAgent(), b = NewAgent();
			map.PlaceAgent( a, new Point( 0, 0 ) );
			// A second agent cannot take a cell that another agent holds.
			Assert.Throws<Exception>( () => map.PlaceAgent( b, new Point( 0, 0 ) ) );
			map.AddObject( new Point( 1, 1 ), Map.ObjectType.Obstacle );
			Assert.Throws<Exception>( () => map.MoveAgent( a, new Point( 1, 1 ) ) );
			// Moving to a negative coordinate, which is off the map, throws as well.
			Assert.Throws<Exception>( () => map.MoveAgent( a, new Point( -1, 0 ) ) );

			// After a legal move the old cell is free and the new cell blocks.
			map.MoveAgent( a, new Point( 1, 0 ) );
			Assert.True( map.IsPassable( new Point( 0, 0 ) ) );
			Assert.False( map.IsPassable( new Point( 1, 0 ) ) );
			// ClearAgents frees every cell that an agent held.
			map.ClearAgents();
			Assert.True( map.IsPassable( new Point( 1, 0 ) ) );
		}

		[Fact]
		public void ObjectsTakeOneCellAndOnlyObstaclesBlock()
		{
			Map map = new Map( 2 );
			map.AddObject( new Point( 0, 0 ), Map.ObjectType.Trap );
			// A cell holds one object, and x = 2 is already outside a map of side 2.
			Assert.Throws<Exception>( () => map.AddObject( new Point( 0, 0 ), Map.ObjectType.FoodSmall ) );
			Assert.Throws<Exception>( () => map.AddObject( new Point( 2, 0 ), Map.ObjectType.FoodSmall ) );
			// A trap stays passable; only the obstacle added next blocks.
			Assert.True( map.IsPassable( new Point( 0, 0 ) ) );
			map.AddObject( new Point( 1, 0 ), Map.ObjectType.Obstacle );
			Assert.False( map.IsPassable( new Point( 1, 0 ) ) );
		}

		[Fact]
		public void ObjectsWearOutUnderAgentsAfterTheirLifetimes()
		{
			Map map = new Map( 2 );
			map.AddObject( new Point( 0, 0 ), Map.ObjectType.FoodSmall );
			map.AddObject( new Point( 1, 0 ), Map.ObjectType.FoodLarge );
			map.AddObject( new Point( 1, 1 ), Map.ObjectType.Trap );
			map.PlaceAgent( NewAgent(), new Point( 0, 0 ) );
			map.PlaceAgent( NewAgent(), new Point( 1, 0 ) );

			// Small food under an agent is gone after a single update.
			map.UpdateObjectLifetimes();
			Assert.Equal( Map.ObjectType.None, map.GetObject( new Point( 0, 0 ) ) );
			// This loop makes nine updates in all, which large food under an agent survives; the
			// tenth removes it.
			for ( int step = 1; step < 9; step++ )
				map.UpdateObjectLifetimes();
			Assert.Equal( Map.ObjectType.FoodLarge, map.GetObject( new Point( 1, 0 ) ) );
			map.UpdateObjectLifetimes();
			Assert.Equal( Map.ObjectType.None, map.GetObject( new Point( 1, 0 ) ) );
			// Nobody stands on the trap, so it stays.
			Assert.Equal( Map.ObjectType.Trap, map.GetObject( new Point( 1, 1 ) ) );
		}

		[Fact]
		public void GenerateFollowsDensityAndWeights()
		{
			Map map = new Map( 6 );
			// Density 1 fills all 36 cells, and only the last weight is nonzero, so every object
			// is a trap.
			map.Generate( 1, 0, 0, 0, 1 );
			Assert.Equal( 36, map.GetObjects().Count );
			Assert.All( map.GetObjects().Values, o => Assert.Equal( Map.ObjectType.Trap, o.Type ) );
			map.Generate( 1, 1, 0, 0, 0 );
			// This call leaves no passable cell, so asking for a random passable position throws.
			Assert.Throws<Exception>( () => map.GetRandomPassablePosition() );
			// Density 0 yields no objects whatever the weights, and this generation also replaces
			// the objects from the earlier calls.
			map.Generate( 0, 1, 1, 1, 1 );
			Assert.Empty( map.GetObjects() );
			Assert.True( map.IsPassable( map.GetRandomPassablePosition() ) );
		}
	}
}
