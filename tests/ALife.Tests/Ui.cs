using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace ALife.Tests
{
	/// <summary>
	/// Runs test bodies on one thread of their own with the Windows Forms synchronization
	/// context, as the program runs on its one UI thread (Mono's context posts to the thread that
	/// used it first), and reaches the forms' private parts.
	/// </summary>
	static class Ui
	{
		static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

		static Ui()
		{
			Thread thread = new Thread( () =>
			{
				SynchronizationContext.SetSynchronizationContext( new WindowsFormsSynchronizationContext() );
				foreach ( Action action in Work.GetConsumingEnumerable() )
					action();
			} );
			thread.IsBackground = true;
			thread.SetApartmentState( ApartmentState.STA );
			thread.Start();
		}

		public static void Run( Action body )
		{
			ExceptionDispatchInfo failure = null;
			using ( ManualResetEventSlim done = new ManualResetEventSlim() )
			{
				Work.Add( () =>
				{
					try
					{
						body();
					}
					catch ( Exception e )
					{
						failure = ExceptionDispatchInfo.Capture( e );
					}
					done.Set();
				} );
				done.Wait();
			}
			if ( failure != null )
				failure.Throw();
		}

		/// <summary>
		/// Opens the main window as the program does, runs the body, then closes the window.
		/// </summary>
		public static void WithMainForm( Action<MainForm> body )
		{
			Run( () =>
			{
				MainForm form = new MainForm();
				form.Show();
				Application.DoEvents();
				try
				{
					body( form );
				}
				finally
				{
					if ( !form.IsDisposed )
						form.Close();
				}
			} );
		}

		/// <summary>
		/// Runs the body with a renderer made without MainForm: the GLControl comes first, so that
		/// OpenTK starts with its X11 backend, as it does in MainForm.
		/// </summary>
		public static void WithRenderer( Action<Renderer> body )
		{
			Run( () =>
			{
				using ( new OpenTK.GLControl() )
				using ( Renderer renderer = new Renderer( IntPtr.Zero ) )
					body( renderer );
			} );
		}

		/// <summary>
		/// A private field of the owner, or a private static field of its type.
		/// </summary>
		public static T Get<T>( object owner, string name )
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
			return (T)owner.GetType().GetField( name, flags ).GetValue( owner );
		}

		public static void Click( Form form, string button )
		{
			Get<Button>( form, button ).PerformClick();
		}

		/// <summary>
		/// Calls a control's protected event method, as the window system does on input.
		/// </summary>
		public static void Raise( Control control, string method, EventArgs args )
		{
			typeof( Control ).GetMethod( method, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( control, new object[] { args } );
		}

		/// <summary>
		/// The pixels that the control shows on the screen, row by row.
		/// </summary>
		public static Color[] Capture( Control control )
		{
			using ( Bitmap bitmap = new Bitmap( control.Width, control.Height ) )
			{
				using ( Graphics graphics = Graphics.FromImage( bitmap ) )
					graphics.CopyFromScreen( control.PointToScreen( Point.Empty ), Point.Empty, control.Size );
				Color[] pixels = new Color[bitmap.Width * bitmap.Height];
				for ( int y = 0; y < bitmap.Height; y++ )
					for ( int x = 0; x < bitmap.Width; x++ )
						pixels[y * bitmap.Width + x] = bitmap.GetPixel( x, y );
				return pixels;
			}
		}

		/// <summary>
		/// Hands the next modal window that opens to handle, from inside its own message loop.
		/// </summary>
		public static void OnNextDialog( Action<Form> handle )
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault( f => f.Modal && f.Visible );
				if ( dialog == null )
					return;
				timer.Dispose();
				handle( dialog );
			};
			timer.Start();
		}

		/// <summary>
		/// Pumps messages until the condition holds; false if it does not within the time given.
		/// </summary>
		public static bool WaitFor( Func<bool> condition, int seconds )
		{
			DateTime end = DateTime.Now.AddSeconds( seconds );
			while ( !condition() )
			{
				if ( DateTime.Now > end )
					return false;
				Application.DoEvents();
				Thread.Sleep( 10 );
			}
			return true;
		}
	}
}
