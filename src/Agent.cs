/*
 * Runs a learning agent as a two-layer neural network that looks at a bitmap and picks one of
 * several actions. GetAction turns the bitmap into RGB values, feeds the previous frame and the
 * current one through a hidden layer and an output layer, returns the index of the strongest
 * output and stores the intermediate values as a Memory at the front of LastActions. Reinforce
 * then takes a target vector for that newest Memory and moves both weight matrices toward it, so
 * it needs at least one earlier GetAction call. Helpers make mutated clones and row-wise
 * crossovers, add output neurons, double the sensor resolution, and save weights and reinforced
 * memories as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace ALife
{
	class Agent
	{
		/// <summary>
		/// Keeps everything one GetAction call saw and produced, so ReinforceAction can later
		/// compute gradients for that decision.
		/// </summary>
		class Memory
		{
			/// <summary>
			/// One row per hidden neuron, each a copy of the input vector with a leading bias of 1;
			/// SummedInputs holds the matching pre-activation sums.
			/// </summary>
			public float[,] Inputs;
			public float[] SummedInputs;
			/// <summary>
			/// One row per output neuron, each the hidden activations with a leading bias of 1;
			/// SummedHiddens holds the output pre-activation sums.
			/// </summary>
			public float[,] Hiddens;
			public float[] SummedHiddens;
			public float[] Outputs;
			/// <summary>
			/// Stays null until Reinforce fills it, and Serialize skips memories where it is still
			/// null.
			/// </summary>
			public float[] Feedback;

			public Memory( float[,] inputs, float[] summed_inputs, float[,] hiddens, float[] summed_hiddens, float[] outputs )
			{
				Inputs = inputs;
				SummedInputs = summed_inputs;
				Hiddens = hiddens;
				SummedHiddens = summed_hiddens;
				Outputs = outputs;
				Feedback = null;
			}
		};

		int ActualActionsCount;
		/// <summary>
		/// One row per hidden neuron; column 0 is the bias weight and the rest cover the previous
		/// frame and then the current one. OutputWeights follows the same layout over the hidden
		/// activations.
		/// </summary>
		float[,] HiddenWeights;
		float[,] OutputWeights;
		/// <summary>
		/// Preprocessed pixels of the previous frame, which start as zeros.
		/// </summary>
		float[] LastSignal;
		int MemoryCapacity;
		public float Direction;

		/// <summary>
		/// Newest memory first, trimmed to MemoryCapacity entries by GetAction.
		/// </summary>
		LinkedList<Memory> LastActions = new LinkedList<Memory>();
		public float LearningRate;

		public int SensorSize
		{
			get
			{
				// For resolution 3 there are 1 + 54 columns, so the upper bound is 54, 54 / 6 = 9
				// and the square root gives 3.
				int raw_inputs_size = HiddenWeights.GetUpperBound(1) / 6;
				double sensor_resolution = Math.Sqrt(raw_inputs_size);
				return (int)sensor_resolution;
			}
		}

		public int ActionsCount
		{
			get
			{
				return ActualActionsCount;
			}
		}

		/// <summary>
		/// For resolution 4, 10 hidden neurons and 5 actions, HiddenWeights becomes 10 by 97,
		/// OutputWeights 5 by 11 and LastSignal holds 48 zeros.
		/// </summary>
		public Agent( int sensor_resolution, int hidden_layer_size, int memory_capacity, float learning_rate, int actions_count )
		{
			ActualActionsCount = actions_count;
			int raw_inputs_with_hysteresis_size = sensor_resolution * sensor_resolution * 3 * 2;
			int outputs_size = ActualActionsCount;
			HiddenWeights = new float[hidden_layer_size, 1 + raw_inputs_with_hysteresis_size];
			OutputWeights = new float[outputs_size, 1 + hidden_layer_size];
			LastSignal = new float[raw_inputs_with_hysteresis_size / 2];

			FillWithRandomWeights( ref HiddenWeights );
			FillWithRandomWeights( ref OutputWeights );
			LearningRate = learning_rate;
			MemoryCapacity = memory_capacity;
		}

		public Agent( float[,] hidden_weights, float[,] output_weights, int memory_capacity, float learning_rate, int actions_count )
		{
			ActualActionsCount = actions_count;
			HiddenWeights = hidden_weights;
			OutputWeights = output_weights;
			// The upper bound equals resolution squared times six, so half of it is one frame's
			// worth of RGB values.
			LastSignal = new float[hidden_weights.GetUpperBound( 1 ) / 2];
			LearningRate = learning_rate;
			MemoryCapacity = memory_capacity;
		}

		void FillWithRandomWeights( ref float[,] weights )
		{
			for ( int i = 0; i <= weights.GetUpperBound( 0 ); i++ )
			{
				for ( int j = 0; j <= weights.GetUpperBound( 1 ); j++ )
				{
					weights[i, j] = -1.0f + 2.0f * GlobalRandom.GetFloat();
				}
			}
		}

		/// <summary>
		/// The bitmap's width times height must equal the sensor resolution squared, or the input
		/// vector will not fit the weight columns.
		/// </summary>
		public int GetAction( Bitmap raw_inputs )
		{
			float[] inputs = PreprocessInput( raw_inputs );
			float[] raw_inputs_with_hysteresis = new float[HiddenWeights.GetUpperBound( 1 )];
			float[] hiddens = new float[HiddenWeights.GetUpperBound( 0 ) + 1];
			float[] outputs = new float[OutputWeights.GetUpperBound( 0 ) + 1];
			float[] summed_inputs = new float[HiddenWeights.GetUpperBound( 0 ) + 1];
			float[] summed_hiddens = new float[OutputWeights.GetUpperBound( 0 ) + 1];
			float[,] hiddens_with_bias = new float[HiddenWeights.GetUpperBound( 0 ) + 1, HiddenWeights.GetUpperBound( 1 ) + 1];
			float[,] outputs_with_bias = new float[OutputWeights.GetUpperBound( 0 ) + 1, OutputWeights.GetUpperBound( 1 ) + 1];

			// The previous frame fills the first half and the current frame the second half.
			for ( int i = 0; i < LastSignal.Length; i++ )
				raw_inputs_with_hysteresis[i] = LastSignal[i];
			for ( int i = 0; i < inputs.Length; i++ )
				raw_inputs_with_hysteresis[inputs.Length + i] = inputs[i];
			// The new frame becomes next call's previous frame.
			LastSignal = inputs;

			for ( int i = 0; i <= HiddenWeights.GetUpperBound( 0 ); i++ )
			{
				hiddens_with_bias[i, 0] = 1.0f;
				float sum = HiddenWeights[i, 0] * 1.0f;
				for ( int j = 1; j <= HiddenWeights.GetUpperBound( 1 ); j++ )
				{
					hiddens_with_bias[i, j] = raw_inputs_with_hysteresis[j - 1];
					sum += HiddenWeights[i, j] * raw_inputs_with_hysteresis[j - 1];
				}
				summed_inputs[i] = sum;
				hiddens[i] = Activation( sum );
			}
			for ( int i = 0; i <= OutputWeights.GetUpperBound( 0 ); i++ )
			{
				outputs_with_bias[i, 0] = 1.0f;
				float sum = OutputWeights[i, 0] * 1.0f;
				for ( int j = 1; j <= OutputWeights.GetUpperBound( 1 ); j++ )
				{
					outputs_with_bias[i, j] = hiddens[j - 1];
					sum += OutputWeights[i, j] * hiddens[j - 1];
				}
				summed_hiddens[i] = sum;
				outputs[i] = Activation( sum );
			}

			// Ties go to the lowest index, because only a strictly greater output replaces the
			// current best.
			float max_output = outputs[0];
			int max_output_index = 0;
			for ( int i = 0; i < outputs.Length; i++ )
			{
				if ( outputs[i] > max_output )
				{
					max_output = outputs[i];
					max_output_index = i;
				}
			}
			// Dropping the oldest entry before adding keeps the list at MemoryCapacity.
			if ( LastActions.Count == MemoryCapacity )
			{
				LastActions.RemoveLast();
			}
			LastActions.AddFirst( new Memory( hiddens_with_bias, summed_inputs, outputs_with_bias, summed_hiddens, outputs ) );

			return max_output_index;
		}

		public float Reinforce( float[] feedback )
		{
			// Cloned so later changes to the caller's array do not alter the stored target.
			LastActions.First.Value.Feedback = (float[])feedback.Clone();
			float agent_error = 0;
			// The returned error is the sum of absolute differences; feedback must have one entry
			// per output.
			for ( int i = 0; i < feedback.Length; i++ )
				agent_error += Math.Abs( feedback[i] - LastActions.First.Value.Outputs[i] );
			ReinforceAction( LastActions.First.Value, LearningRate );
			return agent_error;
		}

		void ReinforceAction( Memory memory, float learning_rate )
		{
			float[] deltas = new float[OutputWeights.GetUpperBound( 0 ) + 1];
			for ( int i = 0; i <= OutputWeights.GetUpperBound( 0 ); i++ ) // neuron
			{
				// The error signal is target minus output; the derivative of the activation is
				// applied per weight below.
				deltas[i] = memory.Feedback[i] - memory.Outputs[i];
				for ( int j = 0; j <= OutputWeights.GetUpperBound( 1 ); j++ ) // input
				{
					float delta = learning_rate * deltas[i] * DerivedActivation( memory.SummedHiddens[i] ) * memory.Hiddens[i, j];
					OutputWeights[i, j] += delta;
				}
			}
			// Hidden errors are computed after the output weights were changed above, so they use
			// the updated weights.
			for ( int i = 0; i <= HiddenWeights.GetUpperBound( 0 ); i++ )
			{
				// Column 0 of OutputWeights is the bias, so hidden neuron i feeds column i + 1.
				int output_neuron = i + 1;
				float error = 0;
				for ( int j = 0; j <= OutputWeights.GetUpperBound( 0 ); j++ )
				{
					error += deltas[j] * OutputWeights[j, output_neuron];
				}

				for ( int j = 0; j <= HiddenWeights.GetUpperBound( 1 ); j++ )
				{
					float delta = learning_rate * error * DerivedActivation( memory.SummedInputs[i] ) * memory.Inputs[i, j];
					HiddenWeights[i, j] += delta;
				}
			}
		}

		/// <summary>
		/// The new count must not be below the current one, because every old row is copied into
		/// the new array. Added rows stay zero, so their outputs are Activation(0) = 0 until
		/// training changes them.
		/// </summary>
		public void RaiseActionsCount( int new_actions_count )
		{
			if ( new_actions_count == ActualActionsCount )
				return;

			float[,] old_output_weights = OutputWeights;
			ActualActionsCount = new_actions_count;
			OutputWeights = new float[ActualActionsCount, old_output_weights.GetUpperBound( 1 ) + 1];
			for ( int i = 0; i <= old_output_weights.GetUpperBound( 0 ); i++ )
			{
				for ( int j = 0; j <= old_output_weights.GetUpperBound( 1 ); j++ )
				{
					OutputWeights[i, j] = old_output_weights[i, j];
				}
			}
		}

		public void DoubleSensorResolution()
		{
			// Each new pixel (x, y) takes the weights of old pixel (x / 2, y / 2) in both frame
			// halves, so the network initially responds to the finer image as it did to the coarse
			// one. LastSignal keeps its old length, so the next GetAction fills only part of the
			// previous-frame half and leaves the rest zero.
			float[,] old_hidden_weights = HiddenWeights;
			// For an old resolution of 4 the upper bound is 96, 96 / 6 = 16, the square root is 4,
			// and doubled that gives 8. The new row is then 8 * 8 * 3 * 2 + 1 = 385 columns.
			int new_sensor_resolution = (int)( 2.0 * Math.Sqrt( old_hidden_weights.GetUpperBound( 1 ) / 6 ) );
			int raw_inputs_current_size = new_sensor_resolution * new_sensor_resolution * 3;
			int raw_inputs_half_size = ( new_sensor_resolution / 2 ) * ( new_sensor_resolution / 2 ) * 3;
			HiddenWeights = new float[old_hidden_weights.GetUpperBound( 0 ) + 1, new_sensor_resolution * new_sensor_resolution * 3 * 2 + 1];
			for ( int i = 0; i <= HiddenWeights.GetUpperBound( 0 ); i++ )
			{
				HiddenWeights[i, 0] = old_hidden_weights[i, 0];
				for ( int x = 0; x < new_sensor_resolution; x++ )
				{
					for ( int y = 0; y < new_sensor_resolution; y++ )
					{
						int current_input_idx = 1 + ( x * new_sensor_resolution + y ) * 3;
						// With a new resolution of 8, pixel (5, 3) maps to old pixel (2, 1): index
						// 1 + (2 * 8 / 2 + 1) * 3 = 28, the old column of pixel 9 at resolution 4.
						int half_input_idx = 1 + ( ( ( x / 2 ) * new_sensor_resolution / 2 ) + ( y / 2 ) ) * 3;
						HiddenWeights[i, current_input_idx] = old_hidden_weights[i, half_input_idx];
						HiddenWeights[i, current_input_idx + 1] = old_hidden_weights[i, half_input_idx + 1];
						HiddenWeights[i, current_input_idx + 2] = old_hidden_weights[i, half_input_idx + 2];
						HiddenWeights[i, raw_inputs_current_size + current_input_idx] = old_hidden_weights[i, raw_inputs_half_size + half_input_idx];
						HiddenWeights[i, raw_inputs_current_size + current_input_idx + 1] = old_hidden_weights[i, raw_inputs_half_size + half_input_idx + 1];
						HiddenWeights[i, raw_inputs_current_size + current_input_idx + 2] = old_hidden_weights[i, raw_inputs_half_size + half_input_idx + 2];
					}
				}
			}
		}

		/// <summary>
		/// The clone starts with no memories, zero LastSignal and Direction 0.
		/// </summary>
		public Agent GetMutatedClone( float coverage, float maximum_strength )
		{
			Agent new_agent = new Agent( (float[,])HiddenWeights.Clone(), (float[,])OutputWeights.Clone(), MemoryCapacity, LearningRate, ActualActionsCount );

			for ( int i = 0; i <= new_agent.HiddenWeights.GetUpperBound( 0 ); i++ )
			{
				for ( int j = 0; j <= new_agent.HiddenWeights.GetUpperBound( 1 ); j++ )
				{
					float need_to_mutate = GlobalRandom.GetFloat();
					if ( need_to_mutate <= coverage )
					{
						float mutation = -1.0f + 2.0f * GlobalRandom.GetFloat();
						// The change is proportional to the weight, so a zero weight never
						// changes. A weight of 0.5 with mutation 0.4 and strength 0.1 becomes 0.5
						// + 0.5 * 0.04 = 0.52.
						new_agent.HiddenWeights[i, j] += new_agent.HiddenWeights[i, j] * mutation * maximum_strength;
					}
				}
			}

			for ( int i = 0; i <= new_agent.OutputWeights.GetUpperBound( 0 ); i++ )
			{
				for ( int j = 0; j <= new_agent.OutputWeights.GetUpperBound( 1 ); j++ )
				{
					float need_to_mutate = GlobalRandom.GetFloat();
					if ( need_to_mutate <= coverage )
					{
						float mutation = -1.0f + 2.0f * GlobalRandom.GetFloat();
						new_agent.OutputWeights[i, j] += new_agent.OutputWeights[i, j] * mutation * maximum_strength;
					}
				}
			}

			return new_agent;
		}

		/// <summary>
		/// Crossover works per neuron: each row of incoming weights, bias included, comes whole
		/// from a or from b. The memory capacity, learning rate and action count come from a, and b
		/// must have weight arrays at least as large as a's.
		/// </summary>
		public static Agent GetOffspring( Agent a, Agent b )
		{
			float[,] offspring_hidden_weights = (float[,])a.HiddenWeights.Clone();
			float[,] offspring_output_weights = (float[,])a.OutputWeights.Clone();
			for ( int i = 0; i <= offspring_hidden_weights.GetUpperBound( 0 ); i++ )
			{
				float should_follow_the_father = GlobalRandom.GetFloat();
				if ( should_follow_the_father >= 0.5f )
				{
					for ( int j = 0; j <= offspring_hidden_weights.GetUpperBound( 1 ); j++ )
					{
						offspring_hidden_weights[i, j] = b.HiddenWeights[i, j];
					}
				}
			}
			for ( int i = 0; i <= offspring_output_weights.GetUpperBound( 0 ); i++ )
			{
				float should_follow_the_father = GlobalRandom.GetFloat();
				if ( should_follow_the_father >= 0.5f )
				{
					for ( int j = 0; j <= offspring_output_weights.GetUpperBound( 1 ); j++ )
					{
						offspring_output_weights[i, j] = b.OutputWeights[i, j];
					}
				}
			}
			return new Agent( offspring_hidden_weights, offspring_output_weights, a.MemoryCapacity, a.LearningRate, a.ActualActionsCount );
		}

		/// <summary>
		/// Line 0 holds Direction, the learning rate, the memory capacity and the action count.
		/// Each memory takes six lines, in the order Serialize writes them, so they keep their
		/// newest-first order.
		/// </summary>
		public static Agent Deserialize( string source )
		{
			string[] lines = source.Split( new string[] { "\r\n", "\n", "\r", }, StringSplitOptions.RemoveEmptyEntries );
			string[] std_vars = lines[0].Split( new char[] { ' ' } );
			// Malformed text throws here, as the field must be a number.
			float direction = float.Parse( std_vars[0] );
			float learning_rate = float.Parse( std_vars[1] );
			int memory_capacity = int.Parse( std_vars[2] );
			int actions_count = int.Parse( std_vars[3] );
			float[,] hidden_weights = (float[,])StringToFloatArray( lines[1] );
			float[,] output_weights = (float[,])StringToFloatArray( lines[2] );
			Agent agent = new Agent( hidden_weights, output_weights, memory_capacity, learning_rate, actions_count );
			agent.Direction = direction;
			// Any lines after the weights must come in full groups of six, or the indexing runs
			// past the array.
			for ( int i = 3; i < lines.Length; i += 6 )
			{
				Memory memory = new Memory( (float[,])StringToFloatArray( lines[i] ), (float[])StringToFloatArray( lines[i + 1] ), (float[,])StringToFloatArray( lines[i + 2] ), (float[])StringToFloatArray( lines[i + 3] ), (float[])StringToFloatArray( lines[i + 4] ) );
				memory.Feedback = (float[])StringToFloatArray( lines[i + 5] );
				agent.LastActions.AddLast( memory );
			}
			return agent;
		}

		/// <summary>
		/// LastSignal is not written, so a loaded agent treats its first frame as following a blank
		/// one.
		/// </summary>
		public string Serialize()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append( Direction.ToString() );
			builder.Append( " " );
			builder.Append( LearningRate.ToString() );
			builder.Append( " " );
			builder.Append( MemoryCapacity.ToString() );
			builder.Append( " " );
			builder.Append( ActualActionsCount.ToString() );
			builder.AppendLine( "" );
			builder.AppendLine( FloatArrayToString( HiddenWeights ) );
			builder.AppendLine( FloatArrayToString( OutputWeights ) );
			foreach ( Memory memory in LastActions )
			{
				if ( memory.Feedback == null )
					continue;
				builder.AppendLine( FloatArrayToString( memory.Inputs ) );
				builder.AppendLine( FloatArrayToString( memory.SummedInputs ) );
				builder.AppendLine( FloatArrayToString( memory.Hiddens ) );
				builder.AppendLine( FloatArrayToString( memory.SummedHiddens ) );
				builder.AppendLine( FloatArrayToString( memory.Outputs ) );
				builder.AppendLine( FloatArrayToString( memory.Feedback ) );
			}
			return builder.ToString();
		}

		/// <summary>
		/// Writes the rank, the upper bound and then the values, each followed by a space; a
		/// three-element array becomes "1 2 a b c ".
		/// </summary>
		static string FloatArrayToString( float[] array )
		{
			StringBuilder builder = new StringBuilder();
			builder.Append( "1 " );
			builder.Append( array.GetUpperBound( 0 ) );
			builder.Append( " " );
			for ( int j = 0; j <= array.GetUpperBound( 0 ); j++ )
			{
				builder.Append( array[j] );
				builder.Append( " " );
			}
			return builder.ToString();
		}

		/// <summary>
		/// Writes "2", both upper bounds and then the values row by row.
		/// </summary>
		static string FloatArrayToString( float[,] array )
		{
			StringBuilder builder = new StringBuilder();
			builder.Append( "2 " );
			builder.Append( array.GetUpperBound( 0 ) );
			builder.Append( " " );
			builder.Append( array.GetUpperBound( 1 ) );
			builder.Append( " " );
			for ( int i = 0; i <= array.GetUpperBound( 0 ); i++ )
			{
				for ( int j = 0; j <= array.GetUpperBound( 1 ); j++ )
				{
					builder.Append( array[i, j] );
					builder.Append( " " );
				}
			}
			return builder.ToString();
		}

		static Array StringToFloatArray( string source )
		{
			// Trimming the trailing space keeps Split from producing an empty last token that
			// float.Parse would reject.
			string[] lines = source.TrimEnd( new char[] { ' ' } ).Split( new char[] { ' ' } );
			Array array = null;
			if ( int.Parse( lines[0] ) == 1 )
			{
				array = new float[int.Parse( lines[1] ) + 1];
				for ( int j = 0; j <= array.GetUpperBound( 0 ); j++ )
				{
					array.SetValue( float.Parse( lines[j + 2] ), j );
				}
			}
			else if ( int.Parse( lines[0] ) == 2 )
			{
				array = new float[int.Parse( lines[1] ) + 1, int.Parse( lines[2] ) + 1];
				int k = 3;
				for ( int i = 0; i <= array.GetUpperBound( 0 ); i++ )
				{
					for ( int j = 0; j <= array.GetUpperBound( 1 ); j++ )
					{
						array.SetValue( float.Parse( lines[k++] ), i, j );
					}
				}
			}
			else
			{
				throw new Exception( "Invalid array rank." );
			}
			return array;
		}

		static float[] PreprocessInput( Bitmap raw_inputs )
		{
			// Pixels are stored row by row as red, green and blue, each scaled to 0..1; alpha is
			// ignored.
			float[] inputs = new float[raw_inputs.Height * raw_inputs.Width * 3];
			for ( int y = 0; y < raw_inputs.Height; y++ )
			{
				for ( int x = 0; x < raw_inputs.Width; x++ )
				{
					Color c = raw_inputs.GetPixel( x, y );
					int inputs_id = ( y * raw_inputs.Width + x ) * 3;
					inputs[inputs_id] = c.R / 255.0f;
					inputs[inputs_id + 1] = c.G / 255.0f;
					inputs[inputs_id + 2] = c.B / 255.0f;
				}
			}
			return inputs;
		}

		static float Activation( float x )
		{
			// A sigmoid stretched to the range -1..1, so 0 maps to 0 and large inputs approach
			// plus or minus 1.
			return (float)( -1 + 2 * ( 1 / ( 1 + Math.Exp( -x ) ) ) );
		}

		static float DerivedActivation( float x )
		{
			// The derivative of Activation, equal to 0.5 at x = 0.
			return (float)( 2 * Math.Exp( -x ) / Math.Pow( Math.Exp( -x ) + 1, 2 ) );
		}
	}
}
