using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.CompilerServices;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace ALife
{
	/// <summary>
	/// Provides rendering capabilities using OpenGL.
	/// </summary>
	class Renderer : IDisposable
	{
		/// <summary>
		/// Window information used for rendering.
		/// </summary>
		private IWindowInfo Window;

		/// <summary>
		/// OpenGL context used for rendering.
		/// </summary>
		private IGraphicsContext Context;

		/// <summary>
		/// Constructs a new renderer object.  The renderer will send all its rendering output to
		/// the given window.
		/// </summary>
		/// <param name="window_handle">Window handle to render into.</param>
		public Renderer(IntPtr window_handle)
		{
			// Initialize the rendering context (for OpenGL)
			ColorFormat format = new ColorFormat(8, 8, 8, 0);
			// This asks for 8-bit colour, an 8-bit depth buffer, no stencil and a single buffer.
			GraphicsMode mode = new GraphicsMode(format, 8, 0, 1, format, 1, false);
			// The context needs a window of the running OpenTK backend (X11 here, not Windows);
			// a hidden native window serves, since all of it draws into the framebuffer below.
			Window = new NativeWindow(MaximumSize, MaximumSize, "", GameWindowFlags.Default, mode, DisplayDevice.Default).WindowInfo;
			Context = new GraphicsContext(mode, Window);
			Context.MakeCurrent(Window);

			// OpenTK's Glu asks glXGetProcAddress for each entry point first, and Mesa answers every
			// name with a stub that does nothing, so Glu's delegates are pointed at its own imports
			// of libGLU instead. Its class constructor runs first, or it would load them over these.
			RuntimeHelpers.RunClassConstructor(typeof(Glu).TypeHandle);
			BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic;
			Type imports = typeof(Glu).GetNestedType("Imports", flags);
			foreach (FieldInfo field in typeof(Glu).GetNestedType("Delegates", flags).GetFields(flags))
			{
				MethodInfo import = imports.GetMethod(field.Name.Substring(3), flags);
				if (import != null)
					field.SetValue(null, Delegate.CreateDelegate(field.FieldType, import));
			}

			// Create the target memory
			GL.GenTextures(1, out ColorTexture);
			GL.BindTexture(TextureTarget.Texture2D, ColorTexture);
			// Both attachments are allocated once at MaximumSize. Resize only changes the
			// viewport, so an agent's SensorSize must stay at or below 512 to fit inside them.
			GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgb8, MaximumSize, MaximumSize, 0,
				OpenTK.Graphics.PixelFormat.Rgba, PixelType.UnsignedByte, IntPtr.Zero);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int) TextureMinFilter.Linear);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int) TextureMagFilter.Linear);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int) TextureWrapMode.Clamp);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int) TextureWrapMode.Clamp);

			// Allocate another texture as a depth buffer
			GL.GenTextures(1, out DepthTexture);
			GL.BindTexture(TextureTarget.Texture2D, DepthTexture);
			GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.DepthComponent, MaximumSize, MaximumSize, 0,
				OpenTK.Graphics.PixelFormat.DepthComponent, PixelType.UnsignedByte, IntPtr.Zero);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int) TextureMinFilter.Linear);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int) TextureMagFilter.Linear);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int) TextureWrapMode.Clamp);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int) TextureWrapMode.Clamp);

			// Create a framebuffer and attach the space we just allocated to it
			GL.Ext.GenFramebuffers(1, out FrameBuffer);
			GL.Ext.BindFramebuffer(FramebufferTarget.FramebufferExt, FrameBuffer);
			// The framebuffer stays bound in this context. Every later draw in this context,
			// including agent views, goes into these textures rather than the window.
			GL.Ext.FramebufferTexture2D(FramebufferTarget.FramebufferExt, FramebufferAttachment.ColorAttachment0Ext, TextureTarget.Texture2D, ColorTexture, 0);
			GL.Ext.FramebufferTexture2D(FramebufferTarget.FramebufferExt, FramebufferAttachment.DepthAttachmentExt, TextureTarget.Texture2D, DepthTexture, 0);
		}

		/// <summary>
		/// Frees all resources used by the renderer.
		/// </summary>
		public void Dispose()
		{
			// GL deletions act on the current context, so this context is made current before its
			// objects are freed.
			Context.MakeCurrent(Window);
			if (ColorTexture != 0)
				GL.DeleteTextures(1, ref ColorTexture);
			if (DepthTexture != 0)
				GL.DeleteTextures(1, ref DepthTexture);
			if (FrameBuffer != 0)
				GL.Ext.DeleteFramebuffers(1, ref FrameBuffer);
			((IDisposable) Context).Dispose();
			((IDisposable) Window).Dispose();
		}

		/// <summary>
		/// Current distance of the camera from the center of the board.  This value is measured using the
		/// center of the camera lens itself, so the actual field of view will be smaller.
		/// </summary>
		private float CameraDistance = 5.0f;

		/// <summary>
		/// Current camera elevation (IE, the height of the camera above the board).
		/// </summary>
		private float CameraElevation = 40.0f;

		/// <summary>
		/// Current camera rotation angle.  This is the angle of rotation around the board in the XZ plane.
		/// Given in degrees.
		/// </summary>
		private float CameraRotation = 0.0f;

		/// <summary>
		/// Current camera offset from the origin point (0, 0, 0) in (X, Z) coordinates.
		/// </summary>
		private PointF CameraOffset = new PointF(20, 20);

		/// <summary>
		/// Zooms the camera towards or away from the board (as appropriate), bounded by a minimum distance.
		/// </summary>
		/// <param name="amount">Amount to zoom.</param>
		public void Zoom(float amount)
		{
			float old_zoom = CameraDistance;
			CameraDistance += amount;
			if (CameraDistance < 5)
				CameraDistance = 5;
			// Elevation scales by the same ratio as distance, which keeps the viewing angle. For
			// example, going from distance 5 to 10 doubles elevation from 40 to 80. Distance is
			// clamped to at least 5, so old_zoom is never zero.
			CameraElevation *= CameraDistance / old_zoom;
		}

		/// <summary>
		/// Rotates the camera around the board in the XZ-plane.
		/// </summary>
		/// <param name="amount">Amount to rotate by (in degrees).</param>
		public void RotateCamera(float amount)
		{
			CameraRotation += amount;
			// A single correction brings the angle back into 0–360 only for steps of up to one
			// full turn.
			if (CameraRotation < 0)
				CameraRotation += 360;
			if (CameraRotation > 360.0f)
				CameraRotation -= 360;
		}

		/// <summary>
		/// Moves the camera relative to the board.
		/// </summary>
		/// <param name="forward">Amount to move forward.</param>
		/// <param name="up">Amount to move up.</param>
		/// <param name="right">Amount to move right.</param>
		public void MoveCamera(float forward, float up, float right)
		{
			CameraElevation += up;
			if (CameraElevation < 5)
				CameraElevation = 5;
			// The camera sits at offset + distance·(cos, sin), so (dx, dz) points from the camera
			// toward the target. Moving forward therefore follows the view direction on the ground
			// plane.
			float dx = -(float) Math.Cos(CameraRotation * Math.PI / 180.0);
			float dz = -(float) Math.Sin(CameraRotation * Math.PI / 180.0);
			CameraOffset.X += dx * forward;
			CameraOffset.Y += dz * forward;
			// (-dz, dx) is the forward vector turned 90° in the XZ plane, which gives the sideways
			// move.
			CameraOffset.X += -dz * right;
			CameraOffset.Y += dx * right;
		}

		/// <summary>
		/// Height above the board, at which all agent viewpoints are placed.
		/// </summary>
		private const float AgentElevation = 0.7f;

		/// <summary>
		/// Maximum size of a viewport.
		/// </summary>
		private const int MaximumSize = 512;

		/// <summary>
		/// Frame buffer used for all non-user rendering.
		/// </summary>
		private uint FrameBuffer;

		/// <summary>
		/// Z-buffer (depth buffer) used in the rendering pipeline.
		/// </summary>
		private uint DepthTexture;

		/// <summary>
		/// Texture onto which all non-user rendering is sent.
		/// </summary>
		private uint ColorTexture;

		/// <summary>
		/// Current size of the renderer's viewport.
		/// </summary>
		private int Size = -1;

		/// <summary>
		/// Renders the viewport visual from the given agent's perspective onto a bitmap.
		/// </summary>
		/// <param name="map">Map to render from.</param>
		/// <param name="agent">Viewport of a specific agent to render.</param>
		/// <returns>Image of the agent's viewport.</returns>
		public Bitmap RenderAgentViewport(Map map, Agent agent)
		{
			// Initialize per-agent stuff
			Context.MakeCurrent(Window);
			int size = agent.SensorSize;
			float dir = agent.Direction;
			float x = map.GetAgentPosition(agent).X, y = map.GetAgentPosition(agent).Y;
			// Resize reloads the projection and the viewport only when the requested size differs
			// from the last one set in this renderer's own context.
			if (size != Size)
				Resize(size);

			// Setup the camera
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadIdentity();
			// Adding 0.5 puts the eye at the cell centre. Direction 0 looks along +X and 90 looks
			// along +Z.
			Glu.LookAt(new Vector3(x + 0.5f, AgentElevation, y + 0.5f),
				new Vector3(x + 0.5f + (float) Math.Cos(dir * Math.PI / 180.0), AgentElevation, y + 0.5f + (float) Math.Sin(dir * Math.PI / 180.0)),
				Vector3.UnitY);

			// Render the scene in the frame buffer
			GL.Disable(EnableCap.Lighting);
			Render(map, false, null);

			// Copy the target over to a bitmap for return
			Bitmap bitmap = new Bitmap(Size, Size);
			// This locks the bitmap at the cached Size. Resize has just set it to the agent's
			// SensorSize.
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Size, Size), ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			// Format24bppRgb keeps its bytes in memory in blue-green-red order, so Bgr is read to
			// match. Bitmap rows are padded to a multiple of 4 bytes, which agrees with OpenGL's
			// default pack alignment of 4.
			GL.ReadPixels(0, 0, Size, Size, OpenTK.Graphics.PixelFormat.Bgr, PixelType.UnsignedByte, data.Scan0);
			bitmap.UnlockBits(data);
			// OpenGL returns rows bottom-up, and a 180° rotation followed by a horizontal flip
			// amounts to a vertical flip, so the image comes out top-down as the bitmap expects.
			bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
			return bitmap;
		}

		/// <summary>
		/// Renders the overview visual of the map from the configured viewpoint onto the designated window.
		/// </summary>
		/// <param name="map">Map to render.</param>
		/// <param name="canvas">OpenGL drawing surface to render on.</param>
		/// <param name="highlight_agent">Agent to draw with an alternate color scheme.</param>
		public void RenderOverview(Map map, GLControl canvas, Agent highlight_agent)
		{
			// Setup the rendering surface
			canvas.MakeCurrent();
			// The viewport is square because the projection uses aspect 1, so it takes the smaller
			// side of the canvas.
			int size = canvas.Height > canvas.Width ? canvas.Width : canvas.Height;
			// The canvas has a context of its own, so it is resized on every call, and Size keeps
			// the size of the renderer's own context for the agent views.
			int agent_size = Size;
			Resize(size);
			Size = agent_size;

			// Setup the camera (based upon configured view parmeters)
			GL.Enable(EnableCap.Lighting);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadIdentity();
			Glu.LookAt(
				new Vector3(
					CameraOffset.X + CameraDistance * (float) Math.Cos(CameraRotation * Math.PI / 180.0),
					CameraElevation,
					CameraOffset.Y + CameraDistance * (float) Math.Sin(CameraRotation * Math.PI / 180.0)),
				new Vector3(CameraOffset.X, 0.0f, CameraOffset.Y),
				Vector3.UnitY);

			// Render the scene (onto the screen)
			Render(map, true, highlight_agent);
			canvas.SwapBuffers();
		}

		/// <summary>
		/// Internal rendering function that draws the actual visuals (used by both the overview and viewport
		/// rendering routines).
		/// </summary>
		/// <param name="map">Map to render.</param>
		/// <param name="draw_grid">Whether or not the grid should be drawn.</param>
		/// <param name="highlight_agent">Agent to draw with an alternate color scheme.</param>
		private void Render(Map map, bool draw_grid, Agent highlight_agent)
		{
			// Setup and clear the rendering context
			GL.Enable(EnableCap.DepthTest);
			GL.DepthFunc(DepthFunction.Lequal);
			GL.ShadeModel(ShadingModel.Smooth);
			// Two-sided lighting is off, so back faces are lit as if they faced the normals given.
			GL.LightModel(LightModelParameter.LightModelTwoSide, 0);
			GL.Enable(EnableCap.ColorMaterial);
			GL.ColorMaterial(MaterialFace.FrontAndBack, ColorMaterialParameter.AmbientAndDiffuse);
			GL.Enable(EnableCap.Light0);
			GL.Light(LightName.Light0, LightParameter.Position, new Color4((byte) 0, (byte) 50, (byte) 0, (byte) 1));
			GL.Light(LightName.Light0, LightParameter.Diffuse, (Color4) Color.White);
			GL.ClearColor(Color.Black);
			GL.ClearDepth(1.0);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

			// Render the grid onto the board
			if (draw_grid)
				RenderGrid(map.Size);

			// Render the floor and walls
			RenderArea(map.Size);

			// Render the agents
			foreach (Agent agent in map.GetAgents())
				if (agent == highlight_agent)
					RenderAgent(map.GetAgentPosition(agent), agent.Direction, true);
				else
					RenderAgent(map.GetAgentPosition(agent), agent.Direction, false);

			// Render objects
			GL.Translate(0.0f, 0.001f, 0.0f);
			foreach (KeyValuePair<Point, Map.MapObject> pair in map.GetObjects())
				RenderObject(pair.Key, pair.Value.Type);
		}

		/// <summary>
		/// Renders the grid into the current rendering context.
		/// </summary>
		/// <param name="size">Size of the grid to render.</param>
		private void RenderGrid(int size)
		{
			GL.Color3(Color.Black);
			for (int x = 0; x < size; x++)
				for (int y = 0; y < size; y++)
				{
					GL.Begin(BeginMode.LineStrip);
					// Lines are raised 0.01 above the floor so the depth test doesn't hide them.
					GL.Vertex3((float) x, 0.01f, (float) y);
					GL.Vertex3((float) (x + 1), 0.01f, (float) y);
					GL.Vertex3((float) (x + 1), 0.01f, (float) (y + 1));
					GL.Vertex3((float) x, 0.01f, (float) (y + 1));
					GL.Vertex3((float) x, 0.01f, (float) y);
					GL.End();
				}
		}

		/// <summary>
		/// Renders the floor and walls area into the current rendering context.
		/// </summary>
		/// <param name="size">Size of the map to render.</param>
		private void RenderArea(int size)
		{
			GL.PushMatrix();
			GL.Translate(-1.0f, 0.0f, -1.0f);
			// After shifting by -1, scaling by (size+2)/size stretches the floor from -1 to
			// size+1, which leaves a one-cell border. For example, size 10 gives scale 1.2, and
			// 0..10 becomes -1..11.
			float scale = (float) (size + 2) / (float) size;
			GL.Scale(scale, 1.0f, scale);
			GL.Begin(BeginMode.Quads);
			
			// Floor
			GL.Color3(Color.SaddleBrown);
			GL.Normal3(0.0, 1.0, 0.0);
			GL.Vertex3(0, 0, 0);
			GL.Vertex3(0, 0, size);
			GL.Vertex3(size, 0, size);
			GL.Vertex3(size, 0, 0);

			// Wall 1
			GL.Color3(Color.PaleGoldenrod);
			GL.Normal3(0.0, 0.0, -1.0);
			GL.Vertex3(size, 0, size);
			GL.Vertex3(size, 10, size);
			GL.Vertex3(0, 10, size);
			GL.Vertex3(0, 0, size);
			GL.Normal3(0.0, 0.0, 1.0);
			GL.Vertex3(size, 0, 0);
			GL.Vertex3(size, 10, 0);
			GL.Vertex3(0, 10, 0);
			GL.Vertex3(0, 0, 0);

			// Wall 2
			GL.Normal3(-1.0, 0.0, 0.0);
			GL.Vertex3(size, 0, size);
			GL.Vertex3(size, 10, size);
			GL.Vertex3(size, 10, 0);
			GL.Vertex3(size, 0, 0);
			GL.Normal3(1.0, 0.0, 0.0);
			GL.Vertex3(0, 0, size);
			GL.Vertex3(0, 10, size);
			GL.Vertex3(0, 10, 0);
			GL.Vertex3(0, 0, 0);
			GL.End();
			GL.PopMatrix();
		}

		/// <summary>
		/// Renders an agent into the current rendering context.
		/// </summary>
		/// <param name="position">Position of the agent.</param>
		/// <param name="direction">Direction the agent is facing.</param>
		/// <param name="highlight">Whether or not to use an alternate color scheme for the agent.</param>
		private void RenderAgent(Point position, float direction, bool highlight)
		{
			// Setup the quadric used for rendering
			IntPtr quadric = Glu.NewQuadric();

			// Setup the model to the correct orientation 
			GL.PushMatrix();
			GL.Translate((float) position.X, AgentElevation, (float) position.Y);
			GL.Translate(0.5f, 0.0f, 0.0f);
			GL.Translate(0.0f, 0.0f, 0.5f);
			// Rotating by 90 − direction about Y maps local +Z onto (cos d, 0, sin d). This lines
			// the cylinder axis up with the agent's view direction.
			GL.Rotate(-direction + 90.0f, new Vector3(0.0f, 1.0f, 0.0f));
			GL.Scale(0.95f, 1.0f, 0.95f);
			// The cylinder has length 1 along Z, so stepping back 0.5 centres it on the cell. The
			// eye disk drawn at z = 1 then marks the front.
			GL.Translate(0.0f, 0.0f, -0.5f);

			// Draw the "body" of the agent
			if (highlight)
				GL.Color3(Color.Purple);
			else
				GL.Color3(Color.Blue);
			Glu.Cylinder(quadric, 0.4, 0.4, 1.0, 8, 1);
			Glu.Disk(quadric, 0.0, 0.4, 8, 1);

			// Draw the "eyes" of the agent
			GL.Color3(Color.LightBlue);
			GL.Translate(0.0f, 0.0f, 1.0f);
			Glu.Disk(quadric, 0.0, 0.4, 8, 1);

			// Clean up
			GL.PopMatrix();
			Glu.DeleteQuadric(quadric);
		}

		/// <summary>
		/// Draw a single object into the current rendering context.
		/// </summary>
		/// <param name="position">Position of the object.</param>
		/// <param name="type">Type of object to render.</param>
		private void RenderObject(Point position, Map.ObjectType type)
		{
			// Setup the model to the correct orientation
			GL.PushMatrix();
			// A cube of half-size 0.48 centred at height 0.48 sits exactly on the floor inside its
			// cell.
			GL.Translate(position.X + 0.5f, 0.48f, position.Y + 0.5f);
			GL.Scale(0.48, 0.48, 0.48);

			// Determine what to draw and with what attributes
			switch (type)
			{
				case Map.ObjectType.FoodSmall:
					// Moving down 0.5 in local units and then halving puts the centre at 0.24 with
					// half-size 0.24. The small food still rests on the floor.
					GL.Translate(0.0f, -0.5f, 0.0f);
					GL.Scale(0.5, 0.5, 0.5);
					GL.Color3(Color.Green);
					break;
				case Map.ObjectType.FoodLarge:
					GL.Color3(Color.Green);
					break;
				case Map.ObjectType.Obstacle:
					GL.Color3(Color.PaleGoldenrod);
					break;
				case Map.ObjectType.Trap:
					GL.Color3(Color.Red);
					break;
			}

			// Draw the object
			RenderCube();

			// Clean up
			GL.PopMatrix();
		}

		/// <summary>
		/// Draws a cube at the origin (0, 0, 0).
		/// </summary>
		private void RenderCube()
		{
			GL.Begin(BeginMode.Quads);
			GL.Normal3(0.0, 0.0, 1.0);
			GL.Vertex3(-1, -1, 1);
			GL.Vertex3(1, -1, 1);
			GL.Vertex3(1, 1, 1);
			GL.Vertex3(-1, 1, 1);
			GL.Normal3(1.0, 0.0, 0.0);
			GL.Vertex3(1, -1, 1);
			GL.Vertex3(1, -1, -1);
			GL.Vertex3(1, 1, -1);
			GL.Vertex3(1, 1, 1);
			GL.Normal3(0.0, 0.0, -1.0);
			GL.Vertex3(1, -1, -1);
			GL.Vertex3(-1, -1, -1);
			GL.Vertex3(-1, 1, -1);
			GL.Vertex3(1, 1, -1);
			GL.Normal3(-1.0, 0.0, 0.0);
			GL.Vertex3(-1, -1, 1);
			GL.Vertex3(-1, -1, -1);
			GL.Vertex3(-1, 1, -1);
			GL.Vertex3(-1, 1, 1);
			GL.Normal3(0.0, 1.0, 0.0);
			GL.Vertex3(1, 1, 1);
			GL.Vertex3(1, 1, -1);
			GL.Vertex3(-1, 1, -1);
			GL.Vertex3(-1, 1, 1);
			GL.Normal3(0.0, -1.0, 0.0);
			GL.Vertex3(-1, -1, -1);
			GL.Vertex3(-1, -1, 1);
			GL.Vertex3(1, -1, 1);
			GL.Vertex3(1, -1, -1);
			GL.End();
		}

		/// <summary>
		/// Resizes all rendering environment objects (mainly viewport related ones).
		/// </summary>
		/// <param name="new_size">New size of the rendering context.</param>
		private void Resize(int new_size)
		{
			// View frustrum
			GL.MatrixMode(MatrixMode.Projection);
			GL.LoadIdentity();
			// A near plane of 0.75 lies beyond the agent's own body, which reaches at most about
			// 0.5 from its eye at the cell centre. Because of this, an agent's view is not blocked
			// by itself.
			Matrix4 perspective = Matrix4.CreatePerspectiveFieldOfView((float) (60.0 * Math.PI / 180.0), 1.0f, 0.75f, 500.0f);
			GL.LoadMatrix(ref perspective);

			// Viewport
			GL.Viewport(0, 0, new_size, new_size);

			// Record the new size
			Size = new_size;
		}

		/// <summary>
		/// Acquires control of the rendering context used with this renderer.
		/// </summary>
		public void AcquireContextControl()
		{
			Context.MakeCurrent(Window);
		}

		/// <summary>
		/// Relinquishes control of the rendering context used with this renderer, typically so that
		/// another window may be rendered to.
		/// </summary>
		public void RelinquishContextControl()
		{
			// Releasing the context lets another window's context be made current on this thread.
			Context.MakeCurrent(null);
		}
	}
}
