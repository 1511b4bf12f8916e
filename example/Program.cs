// The start: plays the engine's part, as a scene would. It builds the scene from the scripts,
// runs frames through the stand-in engine, feeds the commands on standard input and prints what
// the scripts did.
// Usage: dotnet run --project example -- WIDTH HEIGHT LEVELS < input
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Program
{
	/// <summary>
	/// Kept after Build so Main and the tests can read what the scripts set; each Build overwrites
	/// them.
	/// </summary>
	public static carbasiccontrol car;
	public static locklevels menu;
	public static ResolutionFixer[] fixers = new ResolutionFixer[4];
	public static AdmobScript admob;
	/// <summary>
	/// Public bool fields of ResolutionFixer: Build names the i-th fitted object flags[i] and sets
	/// that field by reflection, so a name with no such field makes GetField return null and the
	/// SetValue call throw.
	/// </summary>
	static string[] flags = { "ChangeX", "ChangeY", "ChangeXRotated", "ChangeYRotated" };

	// Builds the scene for a screen of Screen.width x Screen.height.
	public static void Build()
	{
		// Brake and Race are 200 pixel squares at the bottom-left and bottom-right, so
		// Screen.width must be set before Build: at width 1024, Race spans x 824 to 1023.
		new GameObject("Brake").AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 200, 200);
		new GameObject("Race").AddComponent<GUITexture>().pixelInset = new Rect(Screen.width - 200, 0, 200, 200);

		GameObject body = new GameObject("car");
		// AddComponent sends Awake at once, so carbasiccontrol's Awake sees only the Rigidbody,
		// not the wheels and materials set below; Start in the first frame sees them all.
		body.AddComponent<Rigidbody>();
		car = body.AddComponent<carbasiccontrol>();
		car.wheelFL = body.AddComponent<WheelCollider>();
		car.wheelFR = body.AddComponent<WheelCollider>();
		car.wheelRL = body.AddComponent<WheelCollider>();
		car.wheelRR = body.AddComponent<WheelCollider>();
		car.WheelFLTransform = new GameObject("WheelFL");
		car.WheelFRTransform = new GameObject("WheelFR");
		car.WheelRLTransform = new GameObject("WheelRL");
		car.WheelRRTransform = new GameObject("WheelRR");
		car.Backlight = new GameObject("Backlight");
		car.Backlight.AddComponent<Renderer>();
		car.idle = new Material { name = "idle" };
		car.brakelight = new Material { name = "brakelight" };

		// Buttons start locked; their names are also the locklevels methods that the level command
		// calls by reflection.
		menu = new GameObject("menu").AddComponent<locklevels>();
		menu.LevelsButton = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			menu.LevelsButton[i] = new GameObject("level" + (i + 1));
			menu.LevelsButton[i].AddComponent<Button>().interactable = false;
		}

		Transform camera = new GameObject("Main Camera").transform;
		for (int i = 0; i < 4; i++) {
			GameObject fitted = new GameObject(flags[i]);
			fitted.transform.position = new Vector3(4, 3, 0);
			fixers[i] = fitted.AddComponent<ResolutionFixer>();
			fixers[i].WorkingXorRatio = 16;
			fixers[i].WorkingYorRatio = 9;
			fixers[i].MainCamera = camera;
			typeof(ResolutionFixer).GetField(flags[i]).SetValue(fixers[i], true);
		}

		new GameObject("adsunity").AddComponent<adsunity>();
		admob = new GameObject("admob").AddComponent<AdmobScript>();
	}

	// One frame of 0.02 s with this tilt, every wheel turning at rpm, and these touches.
	public static void Frame(float tilt, float rpm, params Touch[] touches)
	{
		// Touches replace the last frame's, so a finger still down must be passed again each
		// frame.
		Input.acceleration = new Vector3(tilt, 0, 0);
		Input.touches = touches;
		car.wheelFL.rpm = car.wheelFR.rpm = car.wheelRL.rpm = car.wheelRR.rpm = rpm;
		Engine.Frame(0.02f);
	}

	static void Main(string[] args)
	{
		// So float.Parse reads 0.5 and output prints a dot on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.width = int.Parse(args[0]);
		Screen.height = int.Parse(args[1]);
		// Saved progress goes in before Build, so it is there however early the menu script reads
		// it.
		PlayerPrefs.SetInt("levelsUnlocked", int.Parse(args[2]));
		Build();
		// The first frame runs every script's Start, so the printed states follow start-up.
		Frame(0, 0);
		foreach (GameObject button in menu.LevelsButton)
			Console.WriteLine(button.name + " interactable: " + button.GetComponent<Button>().interactable);
		foreach (ResolutionFixer fixer in fixers)
			Console.WriteLine(fixer.gameObject.name + " scale " + fixer.transform.localScale + " position " + fixer.transform.position);

		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "frame") {
				// Words after frame, tilt and rpm are touches as x,y,Phase: frame 0.5 60
				// 900,100,Began gives tilt 0.5, rpm 60 and one touch beginning at (900,100); a
				// phase name not in TouchPhase makes Enum.Parse throw.
				Touch[] touches = words.Skip(3).Select(t => t.Split(',')).Select(t => new Touch {
					position = new Vector2(float.Parse(t[0]), float.Parse(t[1])),
					phase = Enum.Parse<TouchPhase>(t[2])
				}).ToArray();
				Frame(float.Parse(words[1]), float.Parse(words[2]), touches);
				Console.WriteLine("motor RL " + car.wheelRL.motorTorque + " RR " + car.wheelRR.motorTorque
					+ ", brake RL " + car.wheelRL.brakeTorque + " RR " + car.wheelRR.brakeTorque
					+ ", steer FL " + car.wheelFL.steerAngle + " FR " + car.wheelFR.steerAngle);
				Console.WriteLine("meshes FL " + car.WheelFLTransform.transform.localEulerAngles + " FR " + car.WheelFRTransform.transform.localEulerAngles
					+ " RL " + car.WheelRLTransform.transform.localEulerAngles + " RR " + car.WheelRRTransform.transform.localEulerAngles
					+ ", light " + car.Backlight.renderer.material.name);
			}
			else if (words[0] == "adsshow")
				admob.adsshow();
			else if (words[0] == "level") {
				// Levels count from 1; level 0 or above 5 throws IndexOutOfRangeException.
				GameObject button = menu.LevelsButton[int.Parse(words[1]) - 1];
				if (button.GetComponent<Button>().interactable)
					typeof(locklevels).GetMethod(button.name).Invoke(menu, null);
				else
					Console.WriteLine(button.name + " is locked");
			}
			else
				Console.WriteLine("unknown command: " + line);
		}
	}
}
