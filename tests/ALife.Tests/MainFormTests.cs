/*
 * End-to-end tests that drive MainForm the way a user does. They click buttons, answer modal
 * dialogs through handlers queued with Ui.OnNextDialog, and read the form's non-public fields by
 * name through Ui.Get. Each dialog handler must be queued before the click that opens the dialog.
 * Training runs on a worker, so the training tests poll TrainingDone with Ui.WaitFor until the
 * Train button comes back. The tests cover creating, saving and loading populations, training runs
 * and stopping them, closing during training, and the rendering and controls of the Test Run tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OpenTK;
using Xunit;

namespace ALife.Tests
{
	public class MainFormTests
	{
		static void NewPopulation( MainForm form, int individuals )
		{
			// The handler is queued before the click, because btnNew shows the dialog modally and
			// the click does not return until the dialog closes.
			Ui.OnNextDialog( dialog =>
			{
				( (NewDialog)dialog ).udIndividuals.Value = individuals;
				dialog.AcceptButton.PerformClick();
			} );
			Ui.Click( form, "btnNew" );
		}

		static List<Agent> Agents( MainForm form )
		{
			// Reads the list inside the form's current population, so Assert.Same can tell whether
			// a load replaced it.
			return Ui.Get<List<Agent>>( Ui.Get<object>( form, "CurrentPopulation" ), "Agents" );
		}

		static void Set( MainForm form, string field, decimal value )
		{
			Ui.Get<NumericUpDown>( form, field ).Value = value;
		}

		static bool TrainingDone( MainForm form )
		{
			Button train = Ui.Get<Button>( form, "btnTrain" );
			// While a run is going the button reads Stop, so an enabled button with the text Train
			// marks the end of the run.
			return train.Enabled && train.Text == "Train";
		}

		/// <summary>
		/// Picks a file in the form's open or save dialog, as a user does.
		/// </summary>
		static void ChooseFile( MainForm form, string dialog_field, string path, Action before_accepting = null )
		{
			// The file name is set on the form's own dialog before it is shown, so accepting picks
			// that path.
			Ui.Get<FileDialog>( form, dialog_field ).FileName = path;
			Ui.OnNextDialog( dialog =>
			{
				// Lets a test queue a handler for a further dialog, such as the warning box,
				// before accepting triggers it.
				if ( before_accepting != null )
					before_accepting();
				dialog.AcceptButton.PerformClick();
			} );
		}

		[Fact]
		public void StartOpensTheMainWindowWithBothTabs()
		{
			Ui.WithMainForm( form =>
			{
				Assert.Equal( "ALife Simulator", form.Text );
				TabControl tabs = form.Controls.OfType<TabControl>().Single();
				Assert.Equal( new[] { "Manage Population", "Test Run" }, tabs.TabPages.Cast<TabPage>().Select( p => p.Text ) );
			} );
		}

		[Fact]
		public void NewMakesThePopulationOnOkAndNothingOnCancel()
		{
			Ui.WithMainForm( form =>
			{
				Ui.OnNextDialog( dialog => dialog.CancelButton.PerformClick() );
				Ui.Click( form, "btnNew" );
				Assert.False( Ui.Get<Button>( form, "btnTrain" ).Enabled );
				Assert.Equal( "", Ui.Get<Label>( form, "lblStatsSize" ).Text );

				NewPopulation( form, 5 );
				Assert.Equal( "5", Ui.Get<Label>( form, "lblStatsSize" ).Text );
				Assert.Equal( 5, Agents( form ).Count );
				Assert.True( Ui.Get<Button>( form, "btnTrain" ).Enabled );
				Assert.True( Ui.Get<Button>( form, "btnSave" ).Enabled );
			} );
		}

		[Fact]
		public void SavedPopulationLoadsBackAndSavesTheSameText()
		{
			// GetTempFileName creates the files, so they are deleted at once, leaving only the
			// form's save to create them.
			string first = Path.GetTempFileName(), second = Path.GetTempFileName();
			File.Delete( first );
			File.Delete( second );
			Ui.WithMainForm( form =>
			{
				NewPopulation( form, 3 );
				Agents( form )[0].Direction = 270;
				ChooseFile( form, "dlgSave", first );
				Ui.Click( form, "btnSave" );
				string saved = File.ReadAllText( first );
				// Three agents give three separator lines; the '\r' trim allows CRLF line endings.
				Assert.Equal( 3, saved.Split( '\n' ).Count( line => line.TrimEnd( '\r' ) == "---" ) );

				// A population of seven is created first, so the size of 3 shown after the load
				// proves the load replaced it.
				NewPopulation( form, 7 );
				ChooseFile( form, "dlgOpen", first );
				Ui.Click( form, "btnLoad" );
				Assert.Equal( "3", Ui.Get<Label>( form, "lblStatsSize" ).Text );
				Assert.Equal( 270, Agents( form )[0].Direction );

				ChooseFile( form, "dlgSave", second );
				Ui.Click( form, "btnSave" );
				// Saving the loaded population must reproduce the first file exactly.
				Assert.Equal( saved, File.ReadAllText( second ) );
			} );
			File.Delete( first );
			File.Delete( second );
		}

		/// <summary>
		/// Runs once with ordinary prose and once with an empty file; both must be rejected.
		/// </summary>
		[Theory]
		[InlineData( "Dear diary,\nnothing happened today.\n" )]
		[InlineData( "" )]
		public void LoadingOtherTextWarnsAndKeepsThePopulation( string text )
		{
			string path = Path.GetTempFileName();
			File.WriteAllText( path, text );
			Ui.WithMainForm( form =>
			{
				NewPopulation( form, 4 );
				List<Agent> before = Agents( form );
				string warning = null;
				// The warning handler is queued inside before_accepting, so it is already waiting
				// when accepting the open dialog starts the load that shows the message box.
				ChooseFile( form, "dlgOpen", path, () => Ui.OnNextDialog( box =>
				{
					warning = box.Text;
					box.Close();
				} ) );
				Ui.Click( form, "btnLoad" );
				Assert.Equal( "Loading Error", warning );
				// Assert.Same demands the very same list object, not an equal one, so a failed
				// load replaced nothing.
				Assert.Same( before, Agents( form ) );
				Assert.Equal( "4", Ui.Get<Label>( form, "lblStatsSize" ).Text );
			} );
			File.Delete( path );
		}

		[Fact]
		public void TrainBreedsGenerationsAndGrowsSensorsAndActions()
		{
			Ui.WithMainForm( form =>
			{
				NewPopulation( form, 6 );
				List<Agent> first_generation = Agents( form );
				// A small board with few epochs and steps keeps the three-generation run short
				// enough for the two-minute wait.
				Set( form, "udEnvironmentSize", 10 );
				Set( form, "udEvolutionGenerations", 3 );
				Set( form, "udLearningEpochs", 1 );
				Set( form, "udLearningSteps", 5 );
				Set( form, "udEvolutionSensor", 2 );
				Set( form, "udEvolutionAction", 1 );

				Ui.Click( form, "btnTrain" );
				Assert.True( Ui.WaitFor( () => TrainingDone( form ), 120 ) );

				List<Agent> bred = Agents( form );
				// The run must keep the population size while replacing at least half of the
				// agents.
				Assert.Equal( 6, bred.Count );
				Assert.True( bred.Except( first_generation ).Count() >= 3 );
				// Starting from the New dialog defaults of sensor size 4 and four actions, this
				// run must end with 8 and 6.
				Assert.All( bred, a => Assert.Equal( 8, a.SensorSize ) );
				Assert.All( bred, a => Assert.Equal( 6, a.ActionsCount ) );
				Assert.Equal( 100, Ui.Get<ProgressBar>( form, "pbTraining" ).Value );
				Assert.NotEqual( "", Ui.Get<Label>( form, "lblStatsMax" ).Text );
				ZedGraph.GraphPane pane = Ui.Get<ZedGraph.ZedGraphControl>( form, "zgcUtility" ).GraphPane;
				// Three generations of one epoch and a warm-up pass each.
				Assert.All( pane.CurveList, curve => Assert.Equal( 6, curve.NPts ) );
				Assert.True( Ui.Get<Button>( form, "btnNew" ).Enabled );
				Assert.True( Ui.Get<GroupBox>( form, "grpEvolution" ).Enabled );

				// A survival rate of zero still keeps one agent, which is its own first mate.
				Set( form, "udEvolutionSurvival", 0 );
				// The second run starts from the bred population, and at least five of its six
				// agents must be new.
				Ui.Click( form, "btnTrain" );
				Assert.True( Ui.WaitFor( () => TrainingDone( form ), 60 ) );
				Assert.Equal( 6, Agents( form ).Count );
				Assert.True( Agents( form ).Except( bred ).Count() >= 5 );
			} );
		}

		[Fact]
		public void SecondClickOnTrainStopsALongRun()
		{
			Ui.WithMainForm( form =>
			{
				NewPopulation( form, 4 );
				Ui.Click( form, "btnTrain" );
				Assert.Equal( "Stop", Ui.Get<Button>( form, "btnTrain" ).Text );
				// Lets the run go on for a second, in which Step and Regenerate on the Test Run
				// tab leave the worker's environment alone, before the second click.
				Ui.WaitFor( () => false, 1 );
				// The Test Run tab is selected so its Step and Regenerate buttons can be clicked
				// while the worker runs.
				TabControl tabs = form.Controls.OfType<TabControl>().Single();
				tabs.SelectedIndex = 1;
				Ui.Click( form, "btnStep" );
				Ui.Click( form, "btnRegen" );
				tabs.SelectedIndex = 0;
				Ui.Click( form, "btnTrain" );
				Assert.True( Ui.WaitFor( () => TrainingDone( form ), 60 ) );
				Assert.True( Ui.Get<Button>( form, "btnSave" ).Enabled );
			} );
		}

		[Fact]
		public void ClosingDuringTrainingWaitsForTheWorker()
		{
			Ui.WithMainForm( form =>
			{
				NewPopulation( form, 4 );
				Ui.Click( form, "btnTrain" );
				// Close does not dispose the form at once while training; disposal happens only
				// after the worker has finished.
				form.Close();
				Assert.False( form.IsDisposed );
				Assert.True( Ui.WaitFor( () => form.IsDisposed, 60 ) );
			} );
		}

		/// <summary>
		/// Opens the Test Run tab and waits until the overview shows the best agent in purple.
		/// </summary>
		static GLControl OpenTestRun( MainForm form )
		{
			TabControl tabs = form.Controls.OfType<TabControl>().Single();
			// Focus goes to the tab control before the tab switch, so the switch acts as a user's
			// selection would.
			tabs.Focus();
			tabs.SelectedIndex = 1;
			GLControl overview = Ui.Get<GLControl>( form, "gfxOverview" );
			// Counts as purple when red and blue are both above 40 and green is under half of
			// each. For example, (128, 0, 128) passes, while (128, 70, 128) fails because 140 is
			// not under 128.
			Func<Color, bool> is_purple = c => c.R > 40 && c.B > 40 && c.G * 2 < c.R && c.G * 2 < c.B;
			Assert.True( Ui.WaitFor( () => Ui.Capture( overview ).Any( is_purple ), 10 ) );
			return overview;
		}

		[Fact]
		public void TestRunShowsTheBoardAndLearnsWhenAsked()
		{
			Ui.WithMainForm( form =>
			{
				NewPopulation( form, 5 );
				// Density 0 is set before the tab opens, so the first board has no objects.
				Set( form, "udEnvironmentDensity", 0 );
				OpenTestRun( form );
				// Opening the tab must also have drawn the agent's own view into the picture box.
				Assert.NotNull( Ui.Get<PictureBox>( form, "picAgentview" ).Image );

				// Learning is switched on so that one Step stores memories that have feedback.
				Ui.Get<CheckBox>( form, "chkAgentLearning" ).Checked = true;
				Ui.Click( form, "btnStep" );
				// Serialize writes only memories that have feedback, six lines each.
				Assert.All( Agents( form ), a => Assert.True( a.Serialize().Split( '\n' ).Length > 3 ) );

				Set( form, "udEnvironmentDensity", 1 );
				Ui.Click( form, "btnRegen" );
				// The expected count assumes a board 40 cells on a side, all of it filled at
				// density 1.
				Assert.Equal( 40 * 40, Ui.Get<Environment>( form, "Environment" ).Map.GetObjects().Count );

				Ui.Click( form, "btnStart" );
				// Start runs the simulation on the form's timer, and Stop must turn that timer off
				// again.
				Assert.True( Ui.Get<System.Windows.Forms.Timer>( form, "tmrSimulate" ).Enabled );
				Assert.True( Ui.Get<Button>( form, "btnStop" ).Enabled );
				Ui.Click( form, "btnStop" );
				Assert.False( Ui.Get<System.Windows.Forms.Timer>( form, "tmrSimulate" ).Enabled );
			} );
		}

		[Fact]
		public void WheelAndDragsMoveTheOverviewCamera()
		{
			Ui.WithMainForm( form =>
			{
				NewPopulation( form, 5 );
				GLControl overview = OpenTestRun( form );
				// A drag from (100, 100) to (x, y) with the given button held.
				Func<MouseButtons, int, int, Action> drag = ( button, x, y ) => () =>
				{
					// The down, move and up events are raised directly, so the drag needs no real
					// mouse input.
					Ui.Raise( overview, "OnMouseDown", new MouseEventArgs( button, 0, 100, 100, 0 ) );
					Ui.Raise( overview, "OnMouseMove", new MouseEventArgs( button, 0, x, y, 0 ) );
					Ui.Raise( overview, "OnMouseUp", new MouseEventArgs( button, 0, x, y, 0 ) );
				};
				// A wheel turn, a right drag and a left drag are each expected to move the camera
				// on their own.
				Action[] moves =
				{
					() => Ui.Raise( overview, "OnMouseWheel", new MouseEventArgs( MouseButtons.None, 0, 0, 0, -600 ) ),
					drag( MouseButtons.Right, 160, 130 ),
					drag( MouseButtons.Left, 150, 60 ),
				};
				foreach ( Action move in moves )
				{
					// Each move is compared with a capture taken just before it, so any repaint
					// that changes pixels within ten seconds passes.
					Color[] before = Ui.Capture( overview );
					move();
					Assert.True( Ui.WaitFor( () => !Ui.Capture( overview ).SequenceEqual( before ), 10 ) );
				}
			} );
		}
	}
}
