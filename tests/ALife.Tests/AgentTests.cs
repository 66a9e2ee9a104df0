/*
 * Unit tests for Agent that cover the Serialize/Deserialize round trip, learning by reinforcement,
 * crossover, mutation and doubling of the sensor resolution. Two helpers do the setup and the
 * reading. Image makes a square bitmap of one colour, which GetAction takes as the agent's view.
 * Rows parses one line of the serialized text back into the weight matrix written there, so the
 * tests compare weights through the public text format only.
 */
using System;
using System.Drawing;
using System.Linq;
using Xunit;

namespace ALife.Tests
{
	public class AgentTests
	{
		static Bitmap Image( int size, Color color )
		{
			// The caller owns the returned bitmap; only the Graphics used to fill it is disposed
			// here.
			Bitmap image = new Bitmap( size, size );
			using ( Graphics graphics = Graphics.FromImage( image ) )
				graphics.Clear( color );
			return image;
		}

		/// <summary>
		/// The rows of the weight matrix that Serialize writes on the given line.
		/// </summary>
		static float[][] Rows( Agent agent, int line )
		{
			// The chosen line is split on single spaces, so the parse relies on Serialize writing
			// exactly one space between numbers on that line.
			float[] values = agent.Serialize().Split( '\n' )[line].Trim().Split( ' ' ).Select( float.Parse ).ToArray();
			// Both dimensions are stored one less than the real size. For example, header values
			// of 2 and 24 give 3 rows of 25 numbers each, read from index 3 onward.
			int rows = (int)values[1] + 1, columns = (int)values[2] + 1;
			// Row r occupies values[3 + r*columns] through values[2 + (r+1)*columns], so the
			// matrix is stored row by row after the three header numbers.
			return Enumerable.Range( 0, rows ).Select( r => values.Skip( 3 + r * columns ).Take( columns ).ToArray() ).ToArray();
		}

		[Fact]
		public void DeserializeRestoresWhatSerializeWroteWithMemories()
		{
			Agent agent = new Agent( 2, 3, 2, 0.5f, 3 );
			agent.Direction = 180;
			// Three rounds are one more than the two memories the agent keeps, so the line count
			// below also shows that the oldest memory is dropped.
			for ( int i = 0; i < 3; i++ )
			{
				agent.GetAction( Image( 2, Color.Green ) );
				agent.Reinforce( new float[] { 0, 1, 0 } );
			}
			string text = agent.Serialize();
			// Two memories, as many as the agent keeps, of six lines each.
			Assert.Equal( 3 + 2 * 6, text.Split( new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries ).Length );

			Agent loaded = Agent.Deserialize( text );
			// Comparing the full re-serialized text checks every written field at once, not just
			// the three properties asserted after it.
			Assert.Equal( text, loaded.Serialize() );
			Assert.Equal( 180, loaded.Direction );
			Assert.Equal( 3, loaded.ActionsCount );
			Assert.Equal( 2, loaded.SensorSize );
		}

		[Fact]
		public void DeserializeThrowsOnCutOffMemories()
		{
			Agent agent = new Agent( 1, 1, 1, 1.0f, 1 );
			agent.GetAction( Image( 1, Color.Red ) );
			agent.Reinforce( new float[] { 1 } );
			// TrimEnd removes a trailing newline first, so dropping the last array entry removes a
			// real line of the single memory.
			string[] lines = agent.Serialize().TrimEnd().Split( '\n' );
			// ThrowsAny passes for any exception type, because only rejection of the cut text is
			// required.
			Assert.ThrowsAny<Exception>( () => Agent.Deserialize( string.Join( "\n", lines.Take( lines.Length - 1 ) ) ) );
		}

		[Fact]
		public void ReinforcementTeachesTheRewardedAction()
		{
			Agent agent = new Agent( 2, 4, 1, 1.0f, 3 );
			Bitmap image = Image( 2, Color.Orange );
			int first = agent.GetAction( image );
			// Picking the next action modulo 3 makes the target differ from the untrained choice.
			// For example, a first choice of 2 gives a wanted action of 0.
			int wanted = ( first + 1 ) % 3;
			float[] feedback = new float[3];
			feedback[wanted] = 1;
			// The error from the first round is the baseline that the trained agent must beat at
			// the end.
			float error = agent.Reinforce( feedback );
			for ( int i = 0; i < 200; i++ )
			{
				agent.GetAction( image );
				agent.Reinforce( feedback );
			}
			Assert.Equal( wanted, agent.GetAction( image ) );
			Assert.True( agent.Reinforce( feedback ) < error );
		}

		[Fact]
		public void OffspringTakesEachNeuronWholeFromOneParent()
		{
			// The second size argument is large, so a child drawn row by row from two random
			// parents almost surely mixes both, which lets both Contains checks hold.
			Agent mother = new Agent( 2, 40, 1, 1.0f, 4 ), father = new Agent( 2, 40, 1, 1.0f, 4 );
			float[][] from_mother = Rows( mother, 1 ), from_father = Rows( father, 1 );
			float[][] child = Rows( Agent.GetOffspring( mother, father ), 1 );
			// A row that equals the mother's counts as hers; any other row must then match the
			// father's row at the same index.
			bool[] is_mothers = child.Select( ( row, i ) => row.SequenceEqual( from_mother[i] ) ).ToArray();
			Assert.All( child.Select( ( row, i ) => is_mothers[i] || row.SequenceEqual( from_father[i] ) ), Assert.True );
			Assert.Contains( true, is_mothers );
			Assert.Contains( false, is_mothers );
		}

		[Fact]
		public void MutationChangesTheCloneByAtMostTheStrengthAndLeavesTheParent()
		{
			Agent parent = new Agent( 2, 3, 1, 1.0f, 2 );
			string before = parent.Serialize();
			// With zero as the first argument the clone serializes exactly like the parent.
			Assert.Equal( before, parent.GetMutatedClone( 0, 1 ).Serialize() );

			// The second argument 0.5 bounds each change to half the weight's own magnitude; the
			// 1e-5 slack covers float-to-text rounding.
			float[][] weights = Rows( parent, 1 ), mutated = Rows( parent.GetMutatedClone( 1, 0.5f ), 1 );
			// Checks that mutation worked on a copy and left the parent's weights unchanged.
			Assert.Equal( before, parent.Serialize() );
			for ( int i = 0; i < weights.Length; i++ )
				for ( int j = 0; j < weights[i].Length; j++ )
					Assert.InRange( Math.Abs( mutated[i][j] - weights[i][j] ), 0, 0.5f * Math.Abs( weights[i][j] ) + 1e-5f );
			// At least one weight must differ, so the mutation did happen.
			Assert.False( weights.SelectMany( r => r ).SequenceEqual( mutated.SelectMany( r => r ) ) );
		}

		[Fact]
		public void DoubledSensorTakesEachOldPixelsWeightsForItsFourNewPixels()
		{
			Agent agent = new Agent( 2, 3, 1, 1.0f, 2 );
			float[][] old_rows = Rows( agent, 1 );
			agent.DoubleSensorResolution();
			Assert.Equal( 4, agent.SensorSize );
			float[][] new_rows = Rows( agent, 1 );
			// Columns: the bias, then the previous frame and the current frame, three per pixel.
			for ( int i = 0; i < new_rows.Length; i++ )
			{
				// The bias plus two frames of 4 by 4 pixels with 3 channels each gives 97 columns.
				Assert.Equal( 1 + 4 * 4 * 3 * 2, new_rows[i].Length );
				// New pixel (x, y) inherits the weights of old pixel (x/2, y/2); old frames span
				// 12 columns and new ones 48. For example, frame 1, pixel (3, 1), channel 2 is new
				// column 90 and comes from old column 21.
				for ( int frame = 0; frame < 2; frame++ )
					for ( int x = 0; x < 4; x++ )
						for ( int y = 0; y < 4; y++ )
							for ( int c = 0; c < 3; c++ )
								Assert.Equal( old_rows[i][1 + frame * 12 + ( ( x / 2 ) * 2 + y / 2 ) * 3 + c], new_rows[i][1 + frame * 48 + ( x * 4 + y ) * 3 + c] );
			}
			// A 4-pixel image must now be accepted, and the action must fall within the agent's
			// two actions.
			Assert.InRange( agent.GetAction( Image( 4, Color.Blue ) ), 0, 1 );
		}
	}
}
