/*
 * Tests for Environment.Step covering movement, eating, scoring and the feedback stored in each
 * agent's memory. Place builds an environment for the given agents, asks for a map with no
 * objects, and then removes the agents that Repopulate placed. Each test can then put agents and
 * objects on chosen cells without clashes. LastLine returns the final line of Serialize, which
 * holds the newest memory's feedback. Both tests run inside Ui.WithRenderer, which supplies the
 * Renderer the environment is built with.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace ALife.Tests
{
	public class EnvironmentTests
	{
		/// <summary>
		/// An empty map of the given size with each agent placed where asked.
		/// </summary>
		static Environment Place( Renderer renderer, int size, params Agent[] agents )
		{
			// The action count comes from the first agent, so at least one agent must be passed.
			Environment environment = new Environment( renderer, size, agents[0].ActionsCount );
			environment.Repopulate( agents );
			environment.RecreateMap( 0, 1, 1, 1, 1 );
			// Clearing after RecreateMap frees every cell, so the later PlaceAgent calls cannot
			// land on an occupied one.
			environment.Map.ClearAgents();
			return environment;
		}

		static string LastLine( Agent agent )
		{
			return agent.Serialize().TrimEnd().Split( '\n' ).Last().Trim();
		}

		[Fact]
		public void StepMovesOntoFoodScoresItAndEatsIt()
		{
			Ui.WithRenderer( renderer =>
			{
				// Both agents keep their default direction, which moves along +X, so each one
				// faces the cell at x + 1.
				Agent eater = new Agent( 2, 2, 1, 1.0f, 1 ), blocked = new Agent( 2, 2, 1, 1.0f, 1 );
				Environment environment = Place( renderer, 5, eater, blocked );
				Map map = environment.Map;
				map.PlaceAgent( eater, new Point( 0, 0 ) );
				map.AddObject( new Point( 1, 0 ), Map.ObjectType.FoodSmall );
				map.PlaceAgent( blocked, new Point( 0, 3 ) );
				map.AddObject( new Point( 1, 3 ), Map.ObjectType.Obstacle );

				// False here means the step only moves and scores agents, while the next test
				// passes true to record feedback.
				environment.Step( false );
				Assert.Equal( new Point( 1, 0 ), map.GetAgentPosition( eater ) );
				// Eating small food is worth 0.5 and removes the food from the cell.
				Assert.Equal( 0.5f, environment.GetUtility( eater ) );
				Assert.Equal( Map.ObjectType.None, map.GetObject( new Point( 1, 0 ) ) );
				// An obstacle ahead leaves the agent in place and scores nothing.
				Assert.Equal( new Point( 0, 3 ), map.GetAgentPosition( blocked ) );
				Assert.Equal( 0f, environment.GetUtility( blocked ) );
			} );
		}

		[Fact]
		public void FeedbackMarksTheBestActionMovingBeforeTurningBeforeStaying()
		{
			Ui.WithRenderer( renderer =>
			{
				// Before any agent comes, the count is the one the environment is made with.
				Assert.Equal( 4, new Environment( renderer, 5, 4 ).ActionsCount );
				Agent food_ahead = new Agent( 2, 2, 1, 1.0f, 4 ), nothing_ahead = new Agent( 2, 2, 1, 1.0f, 4 ), obstacle_ahead = new Agent( 2, 2, 1, 1.0f, 4 );
				// The board is size 9, so the three agents and their target cells stay apart.
				Environment environment = Place( renderer, 9, food_ahead, nothing_ahead, obstacle_ahead );
				Map map = environment.Map;
				map.PlaceAgent( food_ahead, new Point( 1, 1 ) );
				map.AddObject( new Point( 2, 1 ), Map.ObjectType.FoodLarge );
				// Facing 90 moves along +Y.
				nothing_ahead.Direction = 90;
				map.PlaceAgent( nothing_ahead, new Point( 1, 4 ) );
				map.PlaceAgent( obstacle_ahead, new Point( 6, 6 ) );
				map.AddObject( new Point( 7, 6 ), Map.ObjectType.Obstacle );

				// The agent facing food and the agent facing an empty cell both get forward marked
				// as best. The agent facing an obstacle cannot move, so turning right gets the
				// mark, ahead of staying.
				environment.Step( true );
				// Serialize ends with the feedback of the newest memory: forward, right, left, stay.
				Assert.Equal( "1 3 1 0 0 0", LastLine( food_ahead ) );
				Assert.Equal( "1 3 1 0 0 0", LastLine( nothing_ahead ) );
				Assert.Equal( "1 3 0 1 0 0", LastLine( obstacle_ahead ) );
			} );
		}
	}
}
