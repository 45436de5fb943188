using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, fresh engine state and the game's default Stuff.
public abstract class GameTest
{
	protected StringWriter output = new StringWriter();
	static readonly Dictionary<FieldInfo, object> stuff_defaults = typeof(Stuff).GetFields().ToDictionary(f => f, f => f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null));

	protected GameTest()
	{
		Engine.reset();
		Engine.output = output;
		foreach (FieldInfo f in stuff_defaults.Keys)
			f.SetValue(null, stuff_defaults[f] is Array a ? a.Clone() : stuff_defaults[f]);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Screen.width = 800;
		Screen.height = 480;
	}

	// Feeds the host a script, one command a line, and returns what it wrote.
	protected string run(string script)
	{
		int start = output.GetStringBuilder().Length;
		Host.run(new StringReader(script));
		return output.ToString().Substring(start);
	}

	protected static void frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.frame();
	}

	protected static T get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string text(string name)
	{
		return GameObject.Find(name).guiText.text;
	}

	protected static Rect button(string text)
	{
		return GUI.drawn.Single(e => e.text == text).rect;
	}

	// Clicks the middle of a button drawn in the last frame, during the next frame.
	protected static void click(string text)
	{
		Rect r = button(text);
		GUI.mouse_click(r.x + r.width / 2, r.y + r.height / 2);
		Engine.frame();
	}

	protected static void press(string key)
	{
		Input.press(key);
		Engine.frame();
	}

	// The player on a ground box, with the jump button and the left and right controls.
	protected const string player_scene = @"
new ground BoxCollider
set ground.BoxCollider.size 40,1,2
set ground.Transform.position 0,-0.5,0
new KillerBean Rigidbody CapsuleCollider AudioSource PlayerMovement PlayerJumping
set KillerBean.tag Player
set KillerBean.Transform.position 0,1,0
new KillerBean/graphic Animation
set KillerBean.PlayerMovement.player_graphic_pointer graphic
new jumpButton GUITexture Joystick
set jumpButton.Transform.position 0.77,0.14,0
set jumpButton.GUITexture.pixelInset -55,-55,110,110
new left GUITexture Joystick
set left.Transform.position 0.09,0.15,0
set left.GUITexture.pixelInset -60,-60,120,120
new right GUITexture Joystick
set right.Transform.position 0.26,0.15,0
set right.GUITexture.pixelInset -60,-60,120,120
set KillerBean.PlayerJumping.mobile_jump jumpButton
set KillerBean.PlayerMovement.mobile_left left
set KillerBean.PlayerMovement.mobile_right right
set KillerBean.PlayerJumping.jumpSound jump
frame 5
";

	protected static void jump()
	{
		Input.touch(616, 67, TouchPhase.Began, 1);
		Engine.frame();
		Input.touch(616, 67, TouchPhase.Ended, 1);
	}

	// A level-stats screen with its two texts and the award button.
	protected const string stats_scene = "new Text_EnemyAccuracy GUIText\nnew Text_GoldAwarded GUIText\nnew stats AudioSource GUI_AwardGold tapjoy_award_listener\nframe\n";

	// The Customize screen: a camera that shows 2.4 world units above and below its centre, the box and the cubes.
	protected static readonly string customize_scene = "new cam Camera\nset cam.tag MainCamera\nset cam.Camera.orthographicSize 2.4\nnew box customize_box\n" +
		string.Concat(new[] { "jump", "fire", "left", "right", "pause", "select", "zoom" }.Select(c => "new Cube_" + c + " BoxCollider customize_drag\nset box.customize_box." + c + " Cube_" + c + "\n"));

	// A local stand-in for the update host, reached through http_proxy; closed when not serving.
	protected static class UpdateServer
	{
		static readonly int port = free_port();

		static int free_port()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int p = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + p);
			return p;
		}

		public static void use_proxy() { _ = port; }

		public static TcpListener serve()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, port);
			l.Start();
			Task.Run(async () =>
			{
				while (true)
				{
					using TcpClient c = await l.AcceptTcpClientAsync();
					NetworkStream s = c.GetStream();
					string request = "";
					byte[] buffer = new byte[4096];
					while (!request.Contains("\r\n\r\n")) request += Encoding.ASCII.GetString(buffer, 0, s.Read(buffer));
					string path = request.Split(' ')[1];
					string body = path.EndsWith("version.txt") ? "1.1" : path.EndsWith("link.txt") ? "http://example.org/new" : "New levels!";
					byte[] reply = Encoding.UTF8.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + Encoding.UTF8.GetByteCount(body) + "\r\nConnection: close\r\n\r\n" + body);
					s.Write(reply);
				}
			});
			return l;
		}
	}
}
