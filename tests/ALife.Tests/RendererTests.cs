/*
 * Checks what an agent sees in its rendered viewport. Two agents sit on a board of size 10, one
 * facing a trap and one facing an empty cell. The bottom row of each view must be a single colour:
 * red for the trap and saddle brown for the bare floor. BottomRow reads that row as ARGB integers,
 * so colours are compared exactly.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace ALife.Tests
{
	public class RendererTests
	{
		static int[] BottomRow( Bitmap view )
		{
			return Enumerable.Range( 0, view.Width ).Select( x => view.GetPixel( x, view.Height - 1 ).ToArgb() ).ToArray();
		}

		[Fact]
		public void AgentSeesTheObjectBeforeItAndTheFloorWhereThereIsNone()
		{
			Ui.WithRenderer( renderer =>
			{
				// The first constructor argument of 4 is the sensor size, which the viewport width
				// must match.
				Agent facing_trap = new Agent( 4, 2, 1, 1.0f, 4 ), facing_nothing = new Agent( 4, 2, 1, 1.0f, 4 );
				Environment environment = new Environment( renderer, 10, 4 );
				environment.Repopulate( new[] { facing_trap, facing_nothing } );
				environment.RecreateMap( 0, 1, 1, 1, 1 );
				Map map = environment.Map;
				map.ClearAgents();
				map.PlaceAgent( facing_trap, new Point( 2, 2 ) );
				map.AddObject( new Point( 3, 2 ), Map.ObjectType.Trap );
				map.PlaceAgent( facing_nothing, new Point( 2, 6 ) );
				facing_nothing.Direction = 90;

				// An overview on a canvas whose smaller side is the sensor size comes first.
				using ( OpenTK.GLControl canvas = new OpenTK.GLControl { Size = new Size( 6, 4 ) } )
				{
					// CreateControl gives the canvas a handle before it is used for rendering.
					canvas.CreateControl();
					// Null is passed as the overview's third argument.
					renderer.RenderOverview( map, canvas, null );
				}
				Bitmap trap_view = renderer.RenderAgentViewport( map, facing_trap );
				Assert.Equal( 4, trap_view.Width );
				// Every pixel of the bottom row must be exactly red for the trap ahead.
				Assert.All( BottomRow( trap_view ), c => Assert.Equal( Color.Red.ToArgb(), c ) );
				// Facing along +Y at an empty cell, the agent sees the saddle-brown floor.
				Assert.All( BottomRow( renderer.RenderAgentViewport( map, facing_nothing ) ), c => Assert.Equal( Color.SaddleBrown.ToArgb(), c ) );
			} );
		}
	}
}
